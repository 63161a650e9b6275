// Stand-in of the Unity engine: Application (Quit asks the host to stop; there is no browser for OpenURL).
namespace UnityEngine
{
	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static int targetFrameRate { get; set; }
		public static string persistentDataPath { get { return EngineHost.persistentDataPath; } }

		public static void Quit() { EngineHost.Quit(); }

		public static void OpenURL(string url) { }
	}
}
