using UnityEngine;

namespace TordeRel.Math
{
	public static class NumberHelper
	{
		public static float Ceil(float value, float interval)
		{
			return Mathf.Ceil(value / interval) * interval;
		}

		public static float Floor(float value, float interval)
		{
			return Mathf.Floor(value / interval) * interval;
		}

		public static float Round(float value, float interval)
		{
			return Mathf.Round(value / interval) * interval;
		}

		public static bool IsOdd(int value)
		{
			return (value & 1) != 0;
		}
	}
}
