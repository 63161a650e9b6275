// Stand-in of the Unity engine: Renderer (materials and bounds are kept; nothing is drawn).
using System;

namespace UnityEngine
{
	public class Renderer : Component
	{
		internal bool _enabled = true;
		internal Material _sharedMaterial;
		[NonSerialized] bool _instanced;
		public int lightmapIndex = -1;

		public bool enabled { get { return _enabled; } set { _enabled = value; } }

		public Material sharedMaterial
		{
			get { return _sharedMaterial; }
			set { _sharedMaterial = value; _instanced = false; }
		}

		// Like Unity, the first read makes this renderer's own copy of its shared material.
		public Material material
		{
			get
			{
				if (!_instanced)
				{
					_sharedMaterial = _sharedMaterial != null ? new Material(_sharedMaterial) { name = _sharedMaterial.name + " (Instance)" } : new Material();
					_instanced = true;
				}
				return _sharedMaterial;
			}
			set { _sharedMaterial = value; _instanced = true; }
		}

		public Bounds bounds
		{
			get
			{
				MeshFilter mf = GetComponent<MeshFilter>();
				Mesh mesh = mf != null ? mf.sharedMesh : null;
				Transform t = transform;
				if (mesh == null) return new Bounds(t.position, Vector3.zero);
				Bounds lb = mesh.bounds, wb = new Bounds(t.TransformPoint(lb.min), Vector3.zero);
				for (int i = 0; i < 8; i++)
					wb.Encapsulate(t.TransformPoint(new Vector3((i & 1) != 0 ? lb.max.x : lb.min.x, (i & 2) != 0 ? lb.max.y : lb.min.y, (i & 4) != 0 ? lb.max.z : lb.min.z)));
				return wb;
			}
		}
	}
}
