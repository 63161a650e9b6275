// Stand-in of the Unity engine: Random.
namespace UnityEngine
{
	public static class Random
	{
		static readonly System.Random _random = new System.Random();

		public static int Range(int min, int max) { return max <= min ? min : _random.Next(min, max); }
	}
}
