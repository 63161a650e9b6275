// Stand-in of the Unity engine: Screen (the host's screen: 1024 x 768 pixels at 132 dpi).
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
		public static float dpi { get { return 132f; } }
		public static Resolution currentResolution { get { return new Resolution { refreshRate = 60 }; } }
		public static int sleepTimeout { get; set; }
	}
}
