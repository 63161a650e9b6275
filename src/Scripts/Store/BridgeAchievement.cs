using System;
using TordeRel.GamersNetwork;

/// <summary>
/// An achievement of the game-center service, reported until it is completed there.
/// </summary>
[Serializable]
public class BridgeAchievement
{
	public string achievementID;

	public BridgeAchievement(string achievementID)
	{
		this.achievementID = achievementID;
	}

	public void Report(float percent)
	{
		Achievement achievement = GamersNetwork.GetAchievement(achievementID);
		if (achievement == null || achievement.percentCompleted >= percent) {
			return;
		}

		GamersNetwork.ReportAchievement(achievementID, percent);

		if (percent >= 100f && LevelController.DoesInstanceExist()) {
			LevelController.Instance.ShowAchievementPopup(this);
		}
	}
}
