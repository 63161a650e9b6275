// Stand-in of the Unity engine: Renderer (materials are kept; nothing is drawn).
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
	}
}
