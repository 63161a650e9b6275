// Stand-in of the Unity engine: Random.
namespace UnityEngine
{
	public static class Random
	{
		static readonly System.Random _random = new System.Random();

		public static float value { get { return (float)_random.NextDouble(); } }
		public static float Range(float min, float max) { return min + (float)_random.NextDouble() * (max - min); }
		public static int Range(int min, int max) { return max <= min ? min : _random.Next(min, max); }
	}
}
