// Stand-in of the Unity engine: SystemInfo.
namespace UnityEngine
{
	public static class SystemInfo
	{
		public static string deviceModel { get { return "PC"; } }
	}
}
