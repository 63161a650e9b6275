// Stand-in for the game-center service (Game Center / Google Play Games) behind TordeRel.GamersNetwork. Nothing is sent and
// the player is not signed in (a test may set isPlayerAuthenticated): achievement reports and leaderboard requests are
// recorded here and logged. Achievement titles are not loaded without a signed-in player, so they stay null.
using System.Collections.Generic;
using UnityEngine;

namespace TordeRel.GamersNetwork
{
	public class GamersNetwork : SingletonMonoBehaviour<GamersNetwork>
	{
		public bool isPlayerAuthenticated;
		public List<string> shownLeaderboards = new List<string>();

		private readonly Dictionary<string, Achievement> _achievements = new Dictionary<string, Achievement>();

		public static void ReportAchievement(string achievementID, float percent)
		{
			if (!DoesInstanceExist()) return;
			Achievement achievement = GetAchievement(achievementID);
			if (percent <= achievement.percentCompleted) return;
			achievement.percentCompleted = percent;
			Debug.Log("GamersNetwork: achievement " + achievementID + " reported at " + percent + "%");
		}

		public static Achievement GetAchievement(string achievementID)
		{
			if (!DoesInstanceExist()) return null;
			Achievement achievement;
			if (!Instance._achievements.TryGetValue(achievementID, out achievement))
			{
				achievement = new Achievement();
				Instance._achievements.Add(achievementID, achievement);
			}
			return achievement;
		}

		public static void ResetAchievements()
		{
			if (!DoesInstanceExist()) return;
			Instance._achievements.Clear();
			Debug.Log("GamersNetwork: achievements reset");
		}

		public static void ShowLeaderboard(string leaderboardID)
		{
			if (!DoesInstanceExist()) return;
			Instance.shownLeaderboards.Add(leaderboardID);
			Debug.Log("GamersNetwork: leaderboard " + leaderboardID + " requested"
				+ (Instance.isPlayerAuthenticated ? "" : ", the player is not signed in"));
		}
	}
}
