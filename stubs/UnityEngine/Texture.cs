// Stand-in of the Unity engine: Texture.
namespace UnityEngine
{
	public class Texture : Object
	{
		internal int _width;
		internal int _height;

		public int width { get { return _width; } }
		public int height { get { return _height; } }
	}
}
