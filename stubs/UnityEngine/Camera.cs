// Stand-in of the Unity engine: Camera (perspective and orthographic projection; rendering draws nothing).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public int cullingMask = -1;
		public float depth;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public RenderTexture targetTexture;

		public RenderingPath actualRenderingPath { get { return RenderingPath.Forward; } }

		public static Camera main
		{
			get
			{
				foreach (GameObject go in EngineHost._gameObjects)
				{
					Camera c = go.CompareTag("MainCamera") ? go.GetComponent<Camera>() : null;
					if (c != null && c.isActiveAndEnabled) return c;
				}
				return null;
			}
		}

		public static Camera[] allCameras
		{
			get
			{
				List<Camera> found = new List<Camera>();
				foreach (GameObject go in EngineHost._gameObjects)
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.isActiveAndEnabled) found.Add(c);
				}
				found.Sort((a, b) => a.depth.CompareTo(b.depth));
				return found.ToArray();
			}
		}

		// The camera draws on the whole screen or target texture.
		public Rect pixelRect
		{
			get { return targetTexture != null ? new Rect(0f, 0f, targetTexture.width, targetTexture.height) : new Rect(0f, 0f, Screen.width, Screen.height); }
		}

		public float aspect
		{
			get
			{
				Rect r = pixelRect;
				return r.height > 0f ? r.width / r.height : 1f;
			}
		}

		public void Render() { }

		float HalfHeightAt(float z) { return orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = HalfHeightAt(p.z);
			if (h == 0f) h = 1E-06f;
			return new Vector3((p.x / (h * aspect) + 1f) * 0.5f, (p.y / h + 1f) * 0.5f, p.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float h = HalfHeightAt(position.z);
			return transform.position + transform.rotation * new Vector3((position.x * 2f - 1f) * h * aspect, (position.y * 2f - 1f) * h, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			Rect r = pixelRect;
			return new Vector3(v.x * r.width, v.y * r.height, v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Rect r = pixelRect;
			return ViewportToWorldPoint(new Vector3(position.x / r.width, position.y / r.height, position.z));
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			return new Ray(near, orthographic ? transform.forward : near - transform.position);
		}
	}
}
