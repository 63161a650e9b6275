using UnityEngine;

namespace TordeRel
{
	public static class PreventSleeping
	{
		public static int duration
		{
			set { Screen.sleepTimeout = value > 0 ? value : SleepTimeout.SystemSetting; }
		}
	}
}
