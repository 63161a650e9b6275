// Stand-in of the Unity engine: SleepTimeout.
namespace UnityEngine
{
	public static class SleepTimeout
	{
		public const int SystemSetting = -2;
	}
}
