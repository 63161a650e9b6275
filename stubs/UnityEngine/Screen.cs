// Stand-in of the Unity engine: Screen (size and dpi set by the host).
namespace UnityEngine
{
	public static class Screen
	{
		internal static int _width = 1024;
		internal static int _height = 768;
		internal static float _dpi = 132f;

		public static int width { get { return _width; } }
		public static int height { get { return _height; } }
		public static float dpi { get { return _dpi; } }
		public static Resolution currentResolution { get { return new Resolution { width = _width, height = _height, refreshRate = 60 }; } }
		public static int sleepTimeout { get; set; }
	}
}
