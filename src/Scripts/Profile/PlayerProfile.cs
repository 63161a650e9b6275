using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[AddComponentMenu("TordeRel/Bridge/Profile/PlayerProfile")]
public class PlayerProfile : SingletonMonoBehaviour<PlayerProfile>
{
	// under Application.persistentDataPath (CloudStorage)
	private const string _profilePath = "PlayerProfile.txt";

	private PersistentProfile _profile;

	// set from the cfg file only, not saved
	private bool _allLevelsUnlocked;

	// states of the last accomplished level, until read and reset
	private int _newHighScore;
	private bool _isLastDefaultWorldLevelFinished;
	private bool _isDefaultWorldCompletedWithTrucks;
	private bool _isLastDlc1WorldLevelFinished;
	private bool _isDlc1WorldCompletedWithTrucks;
	private bool _isLastDlc2TrainsLevelFinished;
	private bool _isDlc2TrainsCompletedWithTrucks;

	public bool allLevelsUnlocked {
		set { _allLevelsUnlocked = value; }
	}

	public int ingameCredits {
		get { return _profile.ingameCredits; }
	}

	protected override void Awake()
	{
		base.Awake();

		if (TordeRel.CloudStorage.CloudStorage.FileExists(_profilePath)) {
			_profile = PersistentProfile.FromBytes(TordeRel.CloudStorage.CloudStorage.ReadAllBytes(_profilePath));
		} else {
			_profile = new PersistentProfile();
		}
	}

	private void OnApplicationPause(bool isPaused)
	{
		if (isPaused) {
			SaveProfile();
		}
	}

	private void OnApplicationQuit()
	{
		SaveProfile();
	}

	public void SaveProfile()
	{
		TordeRel.CloudStorage.CloudStorage.WriteAllBytes(_profilePath, _profile.ToBytes());
	}

	public void Reset(bool keepIngameCredits)
	{
		int credits = _profile.ingameCredits;
		_profile = new PersistentProfile();
		if (keepIngameCredits) {
			_profile.ingameCredits = credits;
		}
		_newHighScore = 0;
		_isLastDefaultWorldLevelFinished = false;
		_isDefaultWorldCompletedWithTrucks = false;
		_isLastDlc1WorldLevelFinished = false;
		_isDlc1WorldCompletedWithTrucks = false;
		_isLastDlc2TrainsLevelFinished = false;
		_isDlc2TrainsCompletedWithTrucks = false;
		SaveProfile();
	}

	public void SetCurrentWorld(PersistentProfile.World world)
	{
		_profile.currentWorld = world;
		SaveProfile();
	}

	public static void AddIngameCredits(int credits)
	{
		Instance._profile.ingameCredits += credits;
		Instance.SaveProfile();
	}

	#region levels
	public LevelProfile GetLevelProfile(int region, int level)
	{
		int index = RegionLoader.GetGlobalLevelIndex(region, level);
		if (region < 0 || level < 0 || index >= _profile.levelProfiles.Length) {
			return null;
		}
		if (_profile.levelProfiles[index] == null) {
			_profile.levelProfiles[index] = new LevelProfile();
		}
		return _profile.levelProfiles[index];
	}

	public LevelProfile GetCurrentLevelProfile()
	{
		return GetLevelProfile(SingletonMonoBehaviour<RegionLoader>.Instance.currentRegion, SingletonMonoBehaviour<LevelLoader>.Instance.currentLevel);
	}

	public int GetHighScore(int region, int level)
	{
		return GetLevelProfile(region, level).highScore;
	}

	public int GetGlobalScore()
	{
		int score = 0;
		foreach (LevelProfile levelProfile in _profile.levelProfiles) {
			if (levelProfile != null) {
				score += levelProfile.highScore;
			}
		}
		return score;
	}

	public void NotifyCurrentLevelAccomplished(VehicleId vehicleId, int score, bool penalty)
	{
		NotifyLevelAccomplished(SingletonMonoBehaviour<RegionLoader>.Instance.currentRegion, SingletonMonoBehaviour<LevelLoader>.Instance.currentLevel, vehicleId, score, penalty);
	}

	// penalty: built with extra materials or over budget; the score already holds it
	public void NotifyLevelAccomplished(int region, int level, VehicleId vehicleId, int score, bool penalty)
	{
		bool wasAccomplished = IsAccomplished(region, level, false);
		bool wasDefaultWorldCompletedWithTrucks = IsDefaultWorldCompletedWithTrucks();
		bool wasDlc1WorldCompletedWithTrucks = _IsWorldCompletedWithTrucks(RegionLoader.IsDlc1WorldRegion);
		bool wasDlc2TrainsCompletedWithTrucks = _IsWorldCompletedWithTrucks(RegionLoader.IsDlc2TrainsRegion);

		LevelProfile levelProfile = GetLevelProfile(region, level);
		if (vehicleId > levelProfile.vehiclePassedID) {
			levelProfile.vehiclePassedID = vehicleId;
		}

		_newHighScore = 0;
		if (score > levelProfile.highScore) {
			_newHighScore = levelProfile.highScore > 0 ? 2 : 1;
			levelProfile.highScore = score;
		}

		_isLastDefaultWorldLevelFinished = !wasAccomplished && _IsLastLevelOfWorld(region, level, RegionLoader.IsDefaultWorldRegion);
		_isLastDlc1WorldLevelFinished = !wasAccomplished && _IsLastLevelOfWorld(region, level, RegionLoader.IsDlc1WorldRegion);
		_isLastDlc2TrainsLevelFinished = !wasAccomplished && _IsLastLevelOfWorld(region, level, RegionLoader.IsDlc2TrainsRegion);
		_isDefaultWorldCompletedWithTrucks = !wasDefaultWorldCompletedWithTrucks && IsDefaultWorldCompletedWithTrucks();
		_isDlc1WorldCompletedWithTrucks = !wasDlc1WorldCompletedWithTrucks && _IsWorldCompletedWithTrucks(RegionLoader.IsDlc1WorldRegion);
		_isDlc2TrainsCompletedWithTrucks = !wasDlc2TrainsCompletedWithTrucks && _IsWorldCompletedWithTrucks(RegionLoader.IsDlc2TrainsRegion);

		SaveProfile();
	}

	public void NotifyLevelUnaccomplished(int region, int level)
	{
		LevelProfile levelProfile = GetLevelProfile(region, level);
		levelProfile.vehiclePassedID = default(VehicleId);
		levelProfile.highScore = 0;
		SaveProfile();
	}

	// 0: no new high score, 1: first score of the level, 2: an earlier high score beaten
	public int IsNewHighScoreAndReset()
	{
		int newHighScore = _newHighScore;
		_newHighScore = 0;
		return newHighScore;
	}
	#endregion

	#region accomplishment
	// with allLevelsUnlocked counted if isUnlockCounted
	public bool IsAccomplished(int region, int level, bool isUnlockCounted)
	{
		return _IsPassedWith(region, level, VehicleId.Car, isUnlockCounted);
	}

	public bool IsTruckAccomplished(int region, int level, bool isUnlockCounted)
	{
		return _IsPassedWith(region, level, VehicleId.Truck, isUnlockCounted);
	}

	public bool IsJuggernautAccomplished(int region, int level, bool isUnlockCounted)
	{
		return _IsPassedWith(region, level, VehicleId.Juggernaut, isUnlockCounted);
	}

	public bool IsRegionAccomplished(int region, bool isUnlockCounted)
	{
		return _IsRegionPassedWith(region, VehicleId.Car, isUnlockCounted);
	}

	public bool IsRegionTruckAccomplished(int region, bool isUnlockCounted)
	{
		return _IsRegionPassedWith(region, VehicleId.Truck, isUnlockCounted);
	}

	public bool IsRegionJuggernautAccomplished(int region, bool isUnlockCounted)
	{
		return _IsRegionPassedWith(region, VehicleId.Juggernaut, isUnlockCounted);
	}

	public bool IsDefaultWorldCompletedWithTrucks()
	{
		return _IsWorldCompletedWithTrucks(RegionLoader.IsDefaultWorldRegion);
	}

	private bool _IsPassedWith(int region, int level, VehicleId vehicleId, bool isUnlockCounted)
	{
		if (isUnlockCounted && _allLevelsUnlocked) {
			return true;
		}
		LevelProfile levelProfile = GetLevelProfile(region, level);
		return levelProfile != null && levelProfile.vehiclePassedID >= vehicleId;
	}

	private bool _IsRegionPassedWith(int region, VehicleId vehicleId, bool isUnlockCounted)
	{
		for (int level = 0; level < LevelLoader.GetUsedLevelCountForRegion(region); ++level) {
			if (!_IsPassedWith(region, level, vehicleId, isUnlockCounted)) {
				return false;
			}
		}
		return true;
	}

	private bool _IsWorldCompletedWithTrucks(Func<int, bool> isWorldRegion)
	{
		for (int region = 0; region < RegionLoader.regionCount; ++region) {
			if (isWorldRegion(region) && !_IsRegionPassedWith(region, VehicleId.Truck, false)) {
				return false;
			}
		}
		return true;
	}

	private static bool _IsLastLevelOfWorld(int region, int level, Func<int, bool> isWorldRegion)
	{
		return isWorldRegion(region) && !isWorldRegion(region + 1) && level == LevelLoader.GetLastLevelOfRegion(region);
	}
	#endregion

	#region states of the last accomplished level
	public bool IsLastDefaultWorldLevelFinishedAndReset(bool reset)
	{
		return _GetAndReset(ref _isLastDefaultWorldLevelFinished, reset);
	}

	public bool IsDefaultWorldCompletedWithTrucksAndReset(bool reset)
	{
		return _GetAndReset(ref _isDefaultWorldCompletedWithTrucks, reset);
	}

	public bool IsLastDlc1WorldLevelFinishedAndReset(bool reset)
	{
		return _GetAndReset(ref _isLastDlc1WorldLevelFinished, reset);
	}

	public bool IsDlc1WorldCompletedWithTrucksAndReset(bool reset)
	{
		return _GetAndReset(ref _isDlc1WorldCompletedWithTrucks, reset);
	}

	public bool IsLastDlc2TrainsLevelFinishedAndReset(bool reset)
	{
		return _GetAndReset(ref _isLastDlc2TrainsLevelFinished, reset);
	}

	public bool IsDlc2TrainsCompletedWithTrucksAndReset(bool reset)
	{
		return _GetAndReset(ref _isDlc2TrainsCompletedWithTrucks, reset);
	}

	private static bool _GetAndReset(ref bool state, bool reset)
	{
		bool result = state;
		if (reset) {
			state = false;
		}
		return result;
	}
	#endregion

	#region tutorial flags
	public bool IsFineGridTutorialPassed { get { return _GetFlag(); } set { _SetFlag(value); } }
	public bool IsFineGridTutorial2Passed { get { return _GetFlag(); } set { _SetFlag(value); } }
	public bool IsSlopeTutorialPassed { get { return _GetFlag(); } set { _SetFlag(value); } }
	public bool IsCheckpointTutorialPassed { get { return _GetFlag(); } set { _SetFlag(value); } }
	public bool IsHintTutorialPassed { get { return _GetFlag(); } set { _SetFlag(value); } }
	public bool WasDoubleTapTutorialDisplayed { get { return _GetFlag(); } set { _SetFlag(value); } }
	public bool HasPressedHintButton { get { return _GetFlag(); } set { _SetFlag(value); } }
	public bool HasPressedFineGridButton { get { return _GetFlag(); } set { _SetFlag(value); } }
	public bool HasSeenWinterworldSlopeMessage { get { return _GetFlag(); } set { _SetFlag(value); } }
	public bool HasSeenEasterworldSlopeMessage { get { return _GetFlag(); } set { _SetFlag(value); } }
	public bool HasSeenHalloweenworldSlopeMessage { get { return _GetFlag(); } set { _SetFlag(value); } }
	public bool HasSeenWinterworldCheckpointMessage { get { return _GetFlag(); } set { _SetFlag(value); } }
	public bool HasSeenEasterworldCheckpointMessage { get { return _GetFlag(); } set { _SetFlag(value); } }
	public bool HasSeenHalloweenworldCheckpointMessage { get { return _GetFlag(); } set { _SetFlag(value); } }
	public bool HasSeenEasterworldFlowerJointMessage { get { return _GetFlag(); } set { _SetFlag(value); } }
	public bool HasSeenHalloweenworldFlowerJointMessage { get { return _GetFlag(); } set { _SetFlag(value); } }
	public bool HasSeenWinterworldSantaClausIntroMessage { get { return _GetFlag(); } set { _SetFlag(value); } }
	public bool HasSeenEasterworldEasterBunnyIntroMessage { get { return _GetFlag(); } set { _SetFlag(value); } }
	public bool HasSeenHalloweenworldHalloweenCartIntroMessage { get { return _GetFlag(); } set { _SetFlag(value); } }

	private bool _GetFlag([CallerMemberName] string flag = null)
	{
		return _profile.flags.Contains(flag);
	}

	private void _SetFlag(bool value, [CallerMemberName] string flag = null)
	{
		if (value) {
			_profile.flags.Add(flag);
		} else {
			_profile.flags.Remove(flag);
		}
		SaveProfile();
	}
	#endregion
}
