namespace TordeRel
{
	public enum TrackBuildType
	{
		None = 0,
		Left = 1,
		Right = 2,
		Continue = 3
	}
}
