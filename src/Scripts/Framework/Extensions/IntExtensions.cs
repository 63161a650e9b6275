public static class IntExtensions
{
	public static float RandomRangeWithSeed(this int seed, float min, float max)
	{
		return min + (float)new System.Random(seed).NextDouble() * (max - min);
	}
}
