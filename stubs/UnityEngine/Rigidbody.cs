// Stand-in of the Unity engine: Rigidbody (integrated by Physics each fixed step; forces added are applied at the next step).
using System;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public float mass = 1f;
		public float drag;
		public bool useGravity = true;
		public bool isKinematic;
		[field: NonSerialized] public Vector3 velocity { get; set; }
		[field: NonSerialized] public Vector3 angularVelocity { get; set; }
		[NonSerialized] internal Vector3 _acceleration;
		[NonSerialized] internal Vector3 _velocityChange;

		public Vector3 position { get { return transform.position; } }

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }

		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			if (mode == ForceMode.Impulse) _velocityChange += force / mass;
			else _acceleration += force / mass;
		}
	}
}
