using System;
using UnityEngine;

/// <summary>
/// The leaderboards of the game-center service, one per region.
/// </summary>
[AddComponentMenu("TordeRel/Bridge/Leaderboards")]
public class Leaderboards : SingletonMonoBehaviour<Leaderboards>
{
	[Serializable]
	public class Leaderboard
	{
		public string leaderboardID;
	}

	public Leaderboard GetRegionLevelLeaderboard(int region)
	{
		var leaderboard = new Leaderboard();
		leaderboard.leaderboardID = "Region" + region + "Score";
		return leaderboard;
	}
}
