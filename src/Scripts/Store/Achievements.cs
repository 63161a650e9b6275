using UnityEngine;

/// <summary>
/// The achievements of the game.
/// </summary>
[AddComponentMenu("TordeRel/Bridge/Achievements")]
public class Achievements : SingletonMonoBehaviour<Achievements>
{
	public BridgeAchievement FirstLevelNotBuiltForRequirements = new BridgeAchievement("FirstLevelNotBuiltForRequirements");
	public BridgeAchievement Score100000Reached = new BridgeAchievement("Score100000Reached");
	public BridgeAchievement Score500000Reached = new BridgeAchievement("Score500000Reached");
	public BridgeAchievement Score1000000Reached = new BridgeAchievement("Score1000000Reached");
	public BridgeAchievement AllOptionalLevelsDone = new BridgeAchievement("AllOptionalLevelsDone");
	public BridgeAchievement AllLevelsWithTruckDone = new BridgeAchievement("AllLevelsWithTruckDone");
	public BridgeAchievement LevelBuiltCompletlyOutOfWoodTruckDone = new BridgeAchievement("LevelBuiltCompletlyOutOfWoodTruckDone");
	public BridgeAchievement LevelDoneWith3000Left = new BridgeAchievement("LevelDoneWith3000Left");
	public BridgeAchievement LevelDoneWith10000Left = new BridgeAchievement("LevelDoneWith10000Left");
	public BridgeAchievement LevelDoneWith15000Left = new BridgeAchievement("LevelDoneWith15000Left");
	public BridgeAchievement LevelDoneWith20000Left = new BridgeAchievement("LevelDoneWith20000Left");
	public BridgeAchievement LevelDoneWith25000Left = new BridgeAchievement("LevelDoneWith25000Left");
	public BridgeAchievement LevelDoneButAtLeastOneElementBroke = new BridgeAchievement("LevelDoneButAtLeastOneElementBroke");
	public BridgeAchievement Simulated25TimesOnSameBrdige = new BridgeAchievement("Simulated25TimesOnSameBrdige");
	public BridgeAchievement VehicleFlyingAtLeast5GridUnitsHigh = new BridgeAchievement("VehicleFlyingAtLeast5GridUnitsHigh");
	public BridgeAchievement EmptyLevelSimulated = new BridgeAchievement("EmptyLevelSimulated");
	public BridgeAchievement LevelPostedOnSocialMedia = new BridgeAchievement("LevelPostedOnSocialMedia");

	/// <summary>
	/// The default world's and the first DLC's regions have land achievements.
	/// </summary>
	private const int _landAchievementRegionCount = 8;

	private static BridgeAchievement _GetLandAchievement(int region, string kind)
	{
		return (region >= 0 && region < _landAchievementRegionCount) ? new BridgeAchievement("Region" + region + kind) : null;
	}

	public BridgeAchievement GetCarLandAchievement(int region)
	{
		return _GetLandAchievement(region, "CarLand");
	}

	public BridgeAchievement GetTruckLandAchievement(int region)
	{
		return _GetLandAchievement(region, "TruckLand");
	}

	public BridgeAchievement GetJuggernautLandAchievement(int region)
	{
		return _GetLandAchievement(region, "JuggernautLand");
	}
}
