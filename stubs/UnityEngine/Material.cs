// Stand-in of the Unity engine: Material (nothing is drawn, so the texture and shader values set are not kept).
namespace UnityEngine
{
	public class Material : Object
	{
		internal Material() { }

		public Material(Material source) { name = source.name; }

		public Texture mainTexture { set { } }
		public Vector2 mainTextureScale { set { } }
		public void SetFloat(string propertyName, float value) { }
	}
}
