// Stand-in of the Unity engine: Physics (ray and sphere casts; the simulation step is in PhysicsWorld).
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		public const int DefaultRaycastLayers = -5;
		public const int AllLayers = -1;

		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		internal static void Reset()
		{
			gravity = new Vector3(0f, -9.81f, 0f);
			PhysicsWorld.Reset();
		}

		// Enabled colliders of active objects on the layers of the mask (triggers too).
		internal static List<Collider> LiveColliders(int layerMask)
		{
			List<Collider> found = new List<Collider>();
			foreach (GameObject go in EngineHost._gameObjects)
			{
				if ((layerMask & (1 << go.layer)) == 0 || !go.activeInHierarchy) continue;
				foreach (Component c in go._components)
				{
					Collider col = c as Collider;
					if (col != null && col._enabled && !col._destroyed) found.Add(col);
				}
			}
			return found;
		}

		static RaycastHit[] Cast(Ray ray, float radius, float maxDistance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			RaycastHit hit;
			foreach (Collider c in LiveColliders(layerMask))
				if (c.Cast(ray, radius, maxDistance, out hit)) hits.Add(hit);
			return hits.ToArray();
		}

		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance) { return Cast(ray, 0f, maxDistance, DefaultRaycastLayers); }
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask) { return Cast(ray, 0f, maxDistance, layerMask); }
		public static RaycastHit[] SphereCastAll(Ray ray, float radius) { return Cast(ray, radius, Mathf.Infinity, DefaultRaycastLayers); }
	}
}
