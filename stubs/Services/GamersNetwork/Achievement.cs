// Stand-in for the game-center service's achievement record.
namespace TordeRel.GamersNetwork
{
	public class Achievement
	{
		public string title;
		public float percentCompleted;
	}
}
