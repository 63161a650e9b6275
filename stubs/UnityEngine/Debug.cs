// Stand-in of the Unity engine: Debug (one line on standard output per message).
using System;

namespace UnityEngine
{
	public static class Debug
	{
		static void Write(string prefix, object message)
		{
			Console.Out.WriteLine(prefix + (message == null ? "Null" : message.ToString()));
		}

		public static void Log(object message) { Write("", message); }
		public static void LogWarning(object message) { Write("Warning: ", message); }
		public static void LogError(object message) { Write("Error: ", message); }

		public static void LogException(Exception exception)
		{
			Write("Exception: ", exception.GetType().Name + ": " + exception.Message);
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}
}
