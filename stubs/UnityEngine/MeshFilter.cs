// Stand-in of the Unity engine: MeshFilter.
using System;

namespace UnityEngine
{
	public sealed class MeshFilter : Component
	{
		internal Mesh _sharedMesh;
		[NonSerialized] bool _instanced;

		public Mesh mesh
		{
			get
			{
				if (!_instanced)
				{
					_sharedMesh = _sharedMesh != null ? _sharedMesh.Copy() : new Mesh();
					_instanced = true;
				}
				return _sharedMesh;
			}
			set { _sharedMesh = value; _instanced = true; }
		}
	}
}
