// Stand-in of the Unity engine: Debug (one line on standard output per message, and Application.logMessageReceived).
using System;

namespace UnityEngine
{
	public static class Debug
	{
		static void Write(LogType type, string prefix, object message, string stackTrace)
		{
			string text = message == null ? "Null" : message.ToString();
			Console.Out.WriteLine(prefix + text);
			Application.RaiseLog(text, stackTrace ?? "", type);
		}

		public static void Log(object message) { Write(LogType.Log, "", message, null); }
		public static void LogWarning(object message) { Write(LogType.Warning, "Warning: ", message, null); }
		public static void LogError(object message) { Write(LogType.Error, "Error: ", message, null); }

		public static void LogException(Exception exception)
		{
			Write(LogType.Exception, "Exception: ", exception.GetType().Name + ": " + exception.Message, exception.StackTrace);
		}

		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}
}
