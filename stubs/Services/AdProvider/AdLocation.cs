// Stand-in for the ad service's placements.
namespace TordeRel.AdProvider
{
	public enum AdLocation
	{
		ScoreScreen
	}
}
