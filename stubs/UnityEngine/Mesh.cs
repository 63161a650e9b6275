// Stand-in of the Unity engine: Mesh (geometry is kept; nothing is drawn).
namespace UnityEngine
{
	public sealed class Mesh : Object
	{
		Vector3[] _vertices = new Vector3[0];
		Color[] _colors = new Color[0];

		public Vector3[] vertices { get { return (Vector3[])_vertices.Clone(); } set { _vertices = (Vector3[])value.Clone(); } }
		public Color[] colors { get { return (Color[])_colors.Clone(); } set { _colors = (Color[])value.Clone(); } }

		internal Mesh Copy()
		{
			return new Mesh { name = name, _vertices = _vertices, _colors = _colors };
		}
	}
}
