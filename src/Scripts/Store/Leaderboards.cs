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

	public string regionLeaderboardIDPrefix = "Region";
	public string regionLeaderboardIDSuffix = "Score";

	public Leaderboard GetRegionLevelLeaderboard(int region)
	{
		var leaderboard = new Leaderboard();
		leaderboard.leaderboardID = regionLeaderboardIDPrefix + region + regionLeaderboardIDSuffix;
		return leaderboard;
	}
}
