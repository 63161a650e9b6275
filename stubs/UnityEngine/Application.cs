// Stand-in of the Unity engine: Application.
namespace UnityEngine
{
	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;

		internal static void RaiseLog(string condition, string stackTrace, LogType type)
		{
			if (logMessageReceived != null) logMessageReceived(condition, stackTrace, type);
		}

		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static int targetFrameRate { get; set; } = -1;
		public static string persistentDataPath { get { return EngineHost.persistentDataPath; } }

		public static void Quit() { EngineHost.quitRequested = true; }

		public static void OpenURL(string url) { EngineHost.openedURL = url; }
	}
}
