using System.IO;
using Host;
using Xunit;

// The region screen, save and load, the progress kept across runs, and the rules under them.
public class ProfileTests : GameTest
{
	// Region0Level0 through its tutorial to a bridge the cars cross, then Next (back to the region screen)
	static readonly string[] _passFirstLevelWithCars = {
		"load Region0", "click PlayButton", "frames 10", "click OKButton", "click OKButton", "drag -4 0 0 0",
		"click OKButton", "click OKButton", "drag 0 0 4 0", "drag -4 0 -2 3", "drag -2 3 0 0", "drag 4 0 2 3",
		"drag 2 3 0 0", "drag -2 3 2 3", "click SimulateButton", "click CarsButton", "frames 600", "click NextButton", "frames 10" };

	[Fact]
	public void RegionScreen_ShowsProgressAndLevelInfo_AndStartsContinuesLoadsAndGoesBack()
	{
		Run(_passFirstLevelWithCars);
		Run("click Level0Button");
		string screen = Screen();
		Assert.Contains("ContinueButton, WoodButton, Level0Button[on]", screen);
		Assert.Contains("nodes: Level0 done, Level1 open, Level2 locked,", screen);
		Assert.Contains("LevelName: Bridge 1", screen);
		Assert.Contains("LengthLabel: 16m", screen);
		Assert.Contains("HighScoreLabel: 21550", screen);

		Run("click ContinueButton", "frames 10");
		Assert.Contains("Wood (-2,3)-(2,3)", Screen());

		string savegames = Path.Combine(dataPath, "Savegames/Region0Level0/");
		File.Move(savegames + "Autosave", savegames + "Savegame3");
		Run("load Region0", "click Level0Button", "click LoadButton");
		Assert.Contains("buttons: Savegame3Button[on], LoadButton, BackButton\n", Screen());
		Assert.Contains("scene: Region0Level0", Run("click LoadButton", "frames 10"));
		Assert.Contains("Wood (-2,3)-(2,3)", Screen());

		Assert.Contains("scene: WorldMap", Run("load Region0", "click BackButton", "frames 5"));
		Assert.Contains("scene: Region0Level1", Run("load Region0", "click Level1Button", "click Level1Button", "frames 10"));
	}

	[Fact]
	public void Level_SavesIntoTheChosenSlot_LoadsIt_AndAutosavesOnLeaving()
	{
		// a foldout button first slides its foldout back in, then takes the press
		Run("load Region0Level1", "frames 10", "click OKButton", "drag -5 0 -2 0",
			"click SaveButton", "click SaveButton", "click Savegame2Button", "click SaveButton");
		Assert.True(File.Exists(Path.Combine(dataPath, "Savegames/Region0Level1/Savegame2")));
		Assert.True(File.Exists(Path.Combine(dataPath, "Savegames/Region0Level1/Savegame2.png")));

		Run("click ResetButton", "click ResetButton", "click YesButton");
		Assert.DoesNotContain("Wood track", Screen());
		Run("click LoadButton", "click LoadButton");
		Assert.Contains("buttons: Savegame2Button[on], LoadButton, BackButton\n", Screen());
		Run("click LoadButton");
		Assert.Contains("Wood track (-5,0)-(-2,0)", Screen());

		Run("click BackButton", "click BackButton", "frames 10", "click ContinueButton", "frames 10");
		Assert.Contains("Wood track (-5,0)-(-2,0)", Screen());
	}

	[Fact]
	public void Progress_OutlivesARestart_AndTheRestartConfirmationWipesIt()
	{
		Run(_passFirstLevelWithCars);
		Session.Start(dataPath);
		Run("click PlayButton", "click Region0Button", "click Level0Button");
		Assert.Contains("nodes: Level0 done, Level1 open, Level2 locked,", Screen());
		Assert.Contains("HighScoreLabel: 21550", Screen());

		Assert.Contains("GamersNetwork: achievements reset", Run("click BackButton", "click BackButton", "click ResetButton", "click YesButton", "frames 5"));
		Assert.False(Directory.Exists(Path.Combine(dataPath, "Savegames")));
		Session.Start(dataPath);
		Run("load Region0");
		Assert.Contains("PlayButton", Screen());
		Assert.Contains("nodes: Level0 open, Level1 locked,", Screen());
		Assert.DoesNotContain("HighScoreLabel", Screen());
	}

	[Fact]
	public void Nodes_OpenAfterAnAccomplishedPredecessor_AndTheCfgUnlockCountsOnlyForTheMap()
	{
		PlayerProfile.Instance.NotifyLevelAccomplished(0, 0, VehicleId.Car, 100, false);
		PlayerProfile.Instance.NotifyLevelAccomplished(0, 2, VehicleId.Car, 100, false);
		Run("load Region0");
		Assert.Contains("nodes: Level0 done, Level1 open, Level2 done, Level3 open, Level4 locked,", Screen());

		File.WriteAllText(Path.Combine(dataPath, "game.cfg"), "UnlockAllLevels=1\n");
		Session.Start(dataPath);
		Assert.True(PlayerProfile.Instance.IsRegionAccomplished(1, true));
		Assert.False(PlayerProfile.Instance.IsAccomplished(0, 1, false));
		Assert.False(PlayerProfile.Instance.IsRegionAccomplished(0, false));
	}

	[Fact]
	public void HighScore_IsKeptOnlyWhenBetter_TheVehicleOnlyRises_AndTheStatesAreReadOnce()
	{
		PlayerProfile profile = PlayerProfile.Instance;
		profile.NotifyLevelAccomplished(0, 1, VehicleId.Truck, 1000, false);
		Assert.Equal(1, profile.IsNewHighScoreAndReset());
		Assert.Equal(0, profile.IsNewHighScoreAndReset());
		profile.NotifyLevelAccomplished(0, 1, VehicleId.Car, 800, false);
		Assert.Equal(0, profile.IsNewHighScoreAndReset());
		Assert.Equal(1000, profile.GetHighScore(0, 1));
		Assert.Equal(VehicleId.Truck, profile.GetLevelProfile(0, 1).vehiclePassedID);
		profile.NotifyLevelAccomplished(0, 1, VehicleId.Car, 1200, false);
		Assert.Equal(2, profile.IsNewHighScoreAndReset());
		Assert.Equal(1200, profile.GetGlobalScore());

		profile.NotifyLevelAccomplished(4, 7, VehicleId.Car, 500, false);
		Assert.True(profile.IsLastDefaultWorldLevelFinishedAndReset(false));
		Assert.True(profile.IsLastDefaultWorldLevelFinishedAndReset(true));
		Assert.False(profile.IsLastDefaultWorldLevelFinishedAndReset(false));
		profile.NotifyLevelAccomplished(4, 7, VehicleId.Car, 600, false);
		Assert.False(profile.IsLastDefaultWorldLevelFinishedAndReset(false));
	}

	[Fact]
	public void SavegameScan_ReportsTheFilledSlotsOfThatLevelOnly()
	{
		SavegameController savegames = SavegameController.Instance;
		foreach (string path in new[] { savegames.GetSavegamePath(0, 1, 1), savegames.GetSavegamePath(0, 1, 5), savegames.GetAutosavePath(0, 1), savegames.GetSavegamePath(0, 2, 0) })
		{
			TordeRel.CloudStorage.CloudStorage.WriteAllBytes(path, new byte[0]);
		}
		Assert.Equal(new[] { false, true, false, false, false, true }, savegames.ScanSavegames(0, 1));
		Assert.Equal(new bool[SavegameController.maxSavegames], savegames.ScanSavegames(0, 0));
		Assert.True(savegames.HasAutosave(0, 1));
		Assert.False(savegames.HasAutosave(0, 2));
	}

	[Fact]
	public void Reset_ClearsProgressAndTutorialFlags_KeepsTheCredits_AndStaysAfterARestart()
	{
		PlayerProfile.AddIngameCredits(7);
		PlayerProfile.Instance.IsHintTutorialPassed = true;
		PlayerProfile.Instance.NotifyLevelAccomplished(0, 0, VehicleId.Car, 500, false);
		PlayerProfile.Instance.Reset(true);
		Session.Start(dataPath);
		Assert.Equal(7, PlayerProfile.Instance.ingameCredits);
		Assert.False(PlayerProfile.Instance.IsHintTutorialPassed);
		Assert.False(PlayerProfile.Instance.IsAccomplished(0, 0, false));
		Assert.Equal(0, PlayerProfile.Instance.GetGlobalScore());
	}
}
