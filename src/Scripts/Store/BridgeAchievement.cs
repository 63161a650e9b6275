using System;
using UnityEngine;

/// <summary>
/// An achievement of the game-center service, reported once when it is completed.
/// </summary>
[Serializable]
public class BridgeAchievement
{
	public string achievementID;

	private bool _isCompleted;

	public BridgeAchievement(string achievementID)
	{
		this.achievementID = achievementID;
	}

	public void Report(float percent)
	{
		if (_isCompleted) {
			return;
		}

		TordeRel.GamersNetwork.GamersNetwork.ReportAchievement(achievementID, percent);

		if (percent >= 100f) {
			_isCompleted = true;
			if (LevelController.DoesInstanceExist()) {
				LevelController.Instance.ShowAchievementPopup(this);
			}
		}
	}
}
