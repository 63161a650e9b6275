// Stand-in of the Unity engine: Mesh (geometry is kept; nothing is drawn).
namespace UnityEngine
{
	public sealed class Mesh : Object
	{
		Vector3[] _vertices = new Vector3[0];
		Color[] _colors = new Color[0];

		public Bounds bounds { get; set; }
		public Vector3[] vertices { get { return (Vector3[])_vertices.Clone(); } set { _vertices = (Vector3[])value.Clone(); } }
		public Color[] colors { get { return (Color[])_colors.Clone(); } set { _colors = (Color[])value.Clone(); } }

		public void RecalculateBounds()
		{
			Bounds b = new Bounds(_vertices.Length > 0 ? _vertices[0] : Vector3.zero, Vector3.zero);
			foreach (Vector3 v in _vertices) b.Encapsulate(v);
			bounds = b;
		}

		internal Mesh Copy()
		{
			return new Mesh { name = name, _vertices = _vertices, _colors = _colors, bounds = bounds };
		}
	}
}
