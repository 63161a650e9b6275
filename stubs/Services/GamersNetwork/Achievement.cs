// Stand-in for the game-center service's achievement record.
namespace TordeRel.GamersNetwork
{
	public class Achievement
	{
		public readonly string id;
		public string title;
		public float percentCompleted;

		public Achievement(string id)
		{
			this.id = id;
		}
	}
}
