using System.IO;
using TordeRel.InAppStore;
using UnityEngine;
using Xunit;

// The game run from its entry scene by the host: the start, the level messages, the menus, and their rules.
public class HostTests : GameTest
{
	static string Message(string key)
	{
		return "Text: " + Localizer.Text(key);
	}

	static string[] Clicks(string name, int count)
	{
		string[] clicks = new string[count];
		for (int i = 0; i < count; ++i) clicks[i] = "click " + name;
		return clicks;
	}

	[Fact]
	public void Start_CreatesTheSingletons_ShowsStartMenu_RegionScreen_AndFirstLevelWithItsTutorial()
	{
		Assert.Contains("scene: StartMenu", output);
		foreach (System.Type singleton in new[] { typeof(PlayerProfile), typeof(RegionLoader), typeof(LevelLoader), typeof(SavegameController),
			typeof(ScreenController), typeof(BridgeConstructorInAppStore), typeof(Achievements), typeof(TordeRel.Cheat), typeof(DefaultScreenshots) })
		{
			Assert.NotNull(Object.FindObjectOfType(singleton));
		}
		Assert.Contains("buttons: PlayButton, ResetButton, ExitButton, UnlockCodeButton\n", Screen());

		// an unpaid DLC1 region opens the DLC1 splash; Später returns to the world map, Back to the start menu
		Assert.Contains("scene: Dlc1SplashScreen", Run("click PlayButton", "click Region5Button"));
		Assert.Contains("scene: WorldMap", Run("click WeiterButton", "click SpäterButton"));
		Assert.Contains("scene: StartMenu", Run("click BackButton"));
		string region = Run("click PlayButton", "click Region0Button", "screen");
		Assert.Contains("RegionNameLabel: Green Valley", region);
		Assert.Contains("nodes: Level0 open, Level1 locked,", region);
		Assert.Contains("music: Menu_Music", region);

		string level = Run("click PlayButton", "frames 10", "screen");
		Assert.Contains("scene: Region0Level0", level);
		Assert.Contains("state: Tutorial", level);
		Assert.Contains(Message("LC_Tutorial_R0L0_1"), level);
		Assert.Contains(Message("LC_Tutorial_R0L0_2"), Run("click OKButton", "screen"));
		// the build tutorial waits for a link, then goes on
		Assert.Contains("buttons: \n", Run("click OKButton", "frames 30", "screen"));
		Assert.Contains(Message("LC_Tutorial_R0L0_3"), Run("drag -4 0 0 0", "screen"));
		Assert.Contains(Message("LC_Tutorial_R0L0_4"), Run("click OKButton", "screen"));
		Assert.Contains("state: Edit", Run("click OKButton", "screen"));
	}

	[Fact]
	public void Messages_ShowOnceWhenTheirConditionFirstHolds_AndAreRememberedAfterRestart()
	{
		Run("load Region0Level2");
		Assert.Contains(Message("LC_Tutorial_R0L2_1"), Screen());
		Assert.Contains(Message("LC_Message_Checkpoint"), Run("click OKButton", "screen"));
		Assert.DoesNotContain("OKButton", Run("click OKButton", "screen"));
		Assert.DoesNotContain("OKButton", Run("load Region1Level0", "screen"));
		Assert.Contains(Message("LC_Message_FineGrid"), Run("load Region1Level1", "screen"));
		Run("click OKButton");
		// the flower joint's message highlights the joint and closes
		Assert.DoesNotContain("OKButton", Run("load Region9Level2", "click OKButton", "click OKButton", "screen"));
		// a flag that only the profile's save on quitting keeps
		Assert.Contains(Message("LC_Message_CrazyLevel"), Run("load Region4Level7", "screen"));
		Run("quit");

		Host.Session.Start(dataPath);
		Assert.DoesNotContain("OKButton", Run("load Region1Level1", "screen"));
		Assert.DoesNotContain("OKButton", Run("load Region0Level4", "screen"));
		Assert.DoesNotContain("OKButton", Run("load Region4Level7", "screen"));
	}

	[Fact]
	public void SimulationMessages_HintOnlyAfterABrokenBridge_JuggernautOnceTrucksPassed()
	{
		// trucks break a plain deck of Region0Level3 (-7..7)
		Run("load Region0Level3", "click OKButton", "drag -7 0 -4 0", "drag -4 0 -1 0", "drag -1 0 2 0", "drag 2 0 5 0", "drag 5 0 7 0",
			"click SimulateButton", "click CarsButton", "frames 400", "click EditButton");
		Assert.DoesNotContain("OKButton", Screen());
		Assert.Contains(Message("LC_Message_JuggernautUnlockDefaultWorld"), Run("click SimulateButton", "click JuggernautButton", "screen"));
		Assert.Contains("BridgeBroke", Run("click OKButton", "click TrucksButton", "frames 450"));
		Assert.Contains(Message("LC_Message_Hint"), Run("click EditButton", "screen"));
		// a message shown in Edit returns to Edit, though the one before it returned to Simulate
		Assert.Contains("state: Edit", Run("click OKButton", "screen"));

		// a truss the trucks cross in Region5Level1 (-5..5), a DLC1 level bought first; retry goes back to building
		Assert.StartsWith("not bought", Run("load Region5Level1"));
		InAppStore.LetNextPurchaseSucceedForTest();
		Run("load Dlc1SplashScreen", "click WeiterButton", "click KaufenButton", "click OKButton");
		Run("load Region5Level1", "click OKButton", "drag -5 0 -1 0", "drag -1 0 1 0", "drag 1 0 5 0", "drag -5 0 -3 3", "drag -3 3 -1 0",
			"drag -1 0 0 3", "drag 0 3 1 0", "drag 1 0 3 3", "drag 3 3 5 0", "drag -3 3 0 3", "drag 0 3 3 3", "click SimulateButton");
		Assert.DoesNotContain("OKButton", Screen());
		Assert.Contains("marks: TruckStamp", Run("click TrucksButton", "frames 600", "screen"));
		Assert.Contains(Message("LC_Message_Juggernaut"), Run("click BackButton", "screen"));
	}

	[Fact]
	public void Menus_ExitConfirmation_DemoSplash_AndFivePressesOfTheUnlockCodeButton()
	{
		Assert.Contains("scene: StartMenu", Run("click ExitButton", "click NoButton"));
		Assert.False(Host.Session.quit);

		Assert.Contains("buttons: KaufenButton, SpäterButton\n", Run("load DemoSplashScreen", "click WeiterButton", "screen"));
		Assert.Contains("scene: StartMenu", Run("click SpäterButton"));
		Assert.Contains("Flurry: BuyFullversion", Run("load DemoSplashScreen", "click WeiterButton", "click KaufenButton"));
		Assert.Contains("scene: StartMenu", output);

		Assert.DoesNotContain("scene: UnlockCode", Run(Clicks("UnlockCodeButton", 4)));
		Assert.Contains("scene: UnlockCode", Run("click UnlockCodeButton"));
		Assert.Contains("scene: StartMenu", Run("click ExitButton"));

		// the paid trains levels: refused, and the region screen sends to the trains splash, which leads back
		PlayerProfile.Instance.NotifyLevelAccomplished(10, 1, VehicleId.Car, 1, false);
		Assert.StartsWith("not bought", Run("load Region10Level2"));
		Assert.Contains("scene: Dlc2TrainsSplashScreen", Run("load Region10", "click Level2Button", "click PlayButton"));
		Assert.Contains("scene: Region10", Run("click BackButton"));

		Assert.Contains("quit requested", Run("load StartMenu", "click ExitButton", "click YesButton"));
		Assert.True(Host.Session.quit);
	}

	[Fact]
	public void UnlockCodePresses_CountOnlyWithinFiveSecondsOfTheLastOne()
	{
		Run(Clicks("UnlockCodeButton", 4));
		Assert.DoesNotContain("scene: UnlockCode", Run("frames 160", "click UnlockCodeButton"));
		Run(Clicks("UnlockCodeButton", 3));
		Assert.Contains("scene: UnlockCode", Run("frames 120", "click UnlockCodeButton"));
	}

	[Fact]
	public void DataFolder_UnlockAllLevelsOpensEveryNode_AndMusicFollowsThePreference()
	{
		File.WriteAllText(Path.Combine(dataPath, "game.cfg"), "UnlockAllLevels=1\n");
		PlayerPrefs.SetInt("MusicEnabled", 0);
		Host.Session.Start(dataPath);
		string region = Run("load Region0", "screen");
		Assert.Contains("Level7 truck open\n", region);
		Assert.DoesNotContain("locked", region);
		Assert.DoesNotContain("music:", region);
	}
}
