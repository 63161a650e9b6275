// Stand-in of the Unity engine: RenderTexture (nothing is rendered into it).
namespace UnityEngine
{
	public class RenderTexture : Texture
	{
		public static RenderTexture active { get; set; }

		public RenderTexture(int width, int height, int depth)
		{
			_width = width;
			_height = height;
		}
	}
}
