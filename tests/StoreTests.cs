using System.Linq;
using TordeRel.AdProvider;
using TordeRel.GamersNetwork;
using TordeRel.InAppStore;
using Xunit;

// The score screen, the store, the hints, achievements and social posts, as a player drives them.
public class StoreTests : GameTest
{
	// the first level's tutorial and the bridge it teaches, without its top beam (-2,3)-(2,3)
	static readonly string[] FirstLevel = { "load Region0Level0", "click OKButton", "click OKButton", "drag -4 0 0 0",
		"click OKButton", "click OKButton", "drag 0 0 4 0", "drag -4 0 -2 3", "drag -2 3 0 0", "drag 4 0 2 3", "drag 2 3 0 0" };

	static string Value(string screen, string name)
	{
		return screen.Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.StartsWith(name + ": "))?.Substring(name.Length + 2);
	}

	static int Number(string screen, string name)
	{
		return int.Parse(Value(screen, name));
	}

	// runs the commands, then frames until the score screen takes presses (a frame after Ingame's state is Score)
	string RunUntilScore(params string[] commands)
	{
		Run(commands);
		string screen = Screen();
		for (int i = 0; i < 90 && !screen.Contains("NextButton"); ++i)
		{
			Run("frames 10");
			screen = Screen();
		}
		Assert.Contains("state: Score", screen);
		return screen;
	}

	// a purchase of the small credits package made to succeed, from the store menu of the level
	void BuySmallCreditsPackage()
	{
		Run("click InAppStoreMenuButton");
		InAppStore.LetNextPurchaseSucceedForTest();
		Run("click GetSmallCreditsButton", "click ReturnButton");
	}

	[Fact]
	public void ScoreScreenCountsUpStampsAndGoesOn()
	{
		Run(FirstLevel);
		string counting = RunUntilScore("drag -2 3 2 3", "click SimulateButton", "click CarsButton");
		string cars = Run("frames 100", "screen");
		Assert.True(Number(counting, "BaseScoreValue") < Number(cars, "BaseScoreValue"));
		Assert.Equal(LevelController.Instance.GetTotalScore(), Number(cars, "TotalScoreValue"));
		Assert.Equal(0, Number(cars, "BonusScoreValue"));
		Assert.Equal("Well done! The cars made it across.", Value(cars, "Headline"));
		Assert.Null(Value(cars, "marks"));
		Assert.Equal(0f, GamersNetwork.GetAchievement("FirstLevelNotBuiltForRequirements").percentCompleted);

		Assert.Contains("state: Edit", Run("click BackButton", "screen"));
		RunUntilScore("click SimulateButton", "click TrucksButton");
		string trucks = Run("frames 100", "screen");
		Assert.True(Number(trucks, "BonusScoreValue") > 0);
		Assert.Equal(Number(trucks, "BaseScoreValue") + Number(trucks, "BonusScoreValue"), Number(trucks, "TotalScoreValue"));
		Assert.Equal("New high score!", Value(trucks, "NewHighScoreLabel"));
		Assert.Equal("NewHighScoreStamp, TruckStamp", Value(trucks, "marks"));

		string region = Run("click NextButton", "frames 10", "screen");
		Assert.Contains("scene: Region0", region);
		Assert.Equal("Bridge 2", Value(region, "LevelName"));
	}

	[Fact]
	public void StoreSellsCreditsAndUnlocksFreeBuildModeOfTheLevel()
	{
		string menu = Run("load Region0Level1", "click OKButton", "click InAppStoreMenuButton", "click InAppStoreMenuButton", "screen");
		Assert.Contains("Text: Get 20 credits", menu);
		Assert.Contains("Text: Get 60 credits", menu);
		Assert.Equal("0", Value(menu, "Credits"));

		InAppStore.LetNextPurchaseSucceedForTest();
		string unlocked = Run("click GetSmallCreditsButton", "click UnlockFreeBuildModeOfCurrentLevelButton", "screen");
		Assert.Equal("15", Value(unlocked, "Credits"));
		Assert.Equal("Free build mode is unlocked for this level.", Value(unlocked, "Text"));

		string built = Run("click OKButton", "click SteelButton", "click SteelButton", "drag -5 0 -1 0", "drag -1 0 3 0", "drag 3 0 5 0", "screen");
		Assert.Equal(3, built.Split('\n').Count(l => l.StartsWith("  Steel")));
		Assert.True(LevelController.Instance.MoneyLeft < 0);
		Assert.Equal("BarMoneyUnlocked, UnlockedIcon, UnlockedIcon, UnlockedIcon", Value(built, "marks"));
		string score = RunUntilScore("click SimulateButton", "click SimulateButton", "click CarsButton");
		Assert.Equal("Extra material used: no bonus.", Value(score, "HeadlinePenalty"));
		Assert.Null(Value(score, "Headline"));
	}

	[Fact]
	public void HintBridgeShowsAndIsTakenForCredits()
	{
		Run("load Region0Level2", "click OKButton", "click OKButton", "drag -6 0 -2 0");
		BuySmallCreditsPackage();
		string panel = Run("click ShowHintPanelButton", "screen");
		Assert.Equal("3", Value(panel, "CostLabel"));
		Assert.Equal("11 links (1 built), 7 joints", Value(panel, "hint"));

		string taken = Run("click TakeHintButton", "screen");
		Assert.Equal("17", Value(taken, "Credits"));
		Assert.Equal(11, taken.Split('\n').Count(l => l.StartsWith("  Wood")));
		Assert.Null(Value(taken, "hint"));
		Assert.Contains("buttons: InAppStoreMenuButton, ShowHintPanelButton, SimulateButton", taken);
		Assert.Contains("Even the trucks made it across", RunUntilScore("click SimulateButton", "click TrucksButton"));
	}

	[Fact]
	public void AccomplishedLevelReportsAchievementsPostsAndAsksForAnAd()
	{
		AdProvider.requestedAds.Clear();
		FacebookController.postRequests.Clear();
		GamersNetwork.Instance.isPlayerAuthenticated = true;
		Run(FirstLevel);
		RunUntilScore("click SimulateButton", "click CarsButton");
		Assert.Equal(100f, GamersNetwork.GetAchievement("FirstLevelNotBuiltForRequirements").percentCompleted);
		Assert.Equal("FirstLevelNotBuiltForRequirements", Value(Screen(), "Text_AchievementTitle"));

		Assert.Equal("Posting to Facebook failed.", Value(Run("click FacebookButton", "screen"), "Text"));
		FacebookAuthorizerController.Instance.isLoggedIn = true;
		string posted = Run("click CancelButton", "click FacebookButton", "screen");
		Assert.Equal(2, FacebookController.postRequests.Count);
		Assert.DoesNotContain("FacebookButton", Value(posted, "buttons"));
		Assert.Equal(100f, GamersNetwork.GetAchievement("LevelPostedOnSocialMedia").percentCompleted);

		Run("click NextButton", "frames 10", "click ScoreButton");
		Assert.Equal(new[] { AdLocation.ScoreScreen }, AdProvider.requestedAds);
		Assert.Equal(new[] { "Region0Score" }, GamersNetwork.Instance.shownLeaderboards);

		// a progress reset resets the achievements too: they are earned again
		Run("load RestartConfirmation", "click YesButton");
		Assert.Equal(0f, GamersNetwork.GetAchievement("FirstLevelNotBuiltForRequirements").percentCompleted);
		Run(FirstLevel);
		RunUntilScore("click SimulateButton", "click CarsButton");
		Assert.Equal(100f, GamersNetwork.GetAchievement("FirstLevelNotBuiltForRequirements").percentCompleted);
	}

	[Fact]
	public void UnpaidPurchasesAndTooFewCreditsChangeNothing()
	{
		string menu = Run("load Region0Level2", "click OKButton", "click OKButton", "click InAppStoreMenuButton",
			"click GetLargeCreditsButton", "click UnlockFreeBuildModeButton", "click UnlockFreeBuildModeOfCurrentLevelButton", "screen");
		Assert.Equal("0", Value(menu, "Credits"));
		Assert.Contains("UnlockFreeBuildModeOfCurrentLevelButton", Value(menu, "buttons"));
		Assert.False(InAppStoreManager.freeBuildModeUnlocked);
		Assert.False(LevelController.Instance.isFreeBuildModeEnabledInCurrentLevel);

		string hint = Run("click ReturnButton", "click ShowHintPanelButton", "click TakeHintButton", "screen");
		Assert.Contains("TakeHintButton takes no presses now", hint);
		Assert.Equal("3", Value(hint, "CostLabel"));
		Assert.DoesNotContain("\n  Wood", hint);

		Assert.Equal("The purchase did not go through.", Value(Run("load Dlc1SplashScreen", "click WeiterButton", "click KaufenButton", "screen"), "Text"));
		Assert.Equal(0, PlayerProfile.Instance.ingameCredits);
	}

	[Fact]
	public void PurchasesMadeToSucceedGiveExactlyWhatWasBought()
	{
		Run("load Region0Level2", "click OKButton", "click OKButton", "click InAppStoreMenuButton");
		InAppStore.LetNextPurchaseSucceedForTest();
		string large = Run("click GetLargeCreditsButton", "screen");
		Assert.Equal("60", Value(large, "Credits"));
		Assert.False(LevelController.Instance.isFreeBuildModeEnabledInCurrentLevel);

		InAppStore.LetNextPurchaseSucceedForTest();
		string game = Run("click UnlockFreeBuildModeButton", "screen");
		Assert.True(LevelController.Instance.isFreeBuildModeEnabledInCurrentLevel);
		Assert.Equal("60", Value(game, "Credits"));
		Assert.Equal("Free build mode is unlocked for all levels.", Value(game, "Text"));

		InAppStore.LetNextPurchaseSucceedForTest();
		Assert.Equal("Slope Mania is yours. Have fun!", Value(Run("load Dlc1SplashScreen", "click WeiterButton", "click KaufenButton", "screen"), "Text"));
		Assert.Equal(70, PlayerProfile.Instance.ingameCredits);
		Assert.DoesNotContain("Dlc1Button", Value(Run("load WorldMap", "screen"), "buttons"));
	}

	[Fact]
	public void RateRequestTakesTheNextPressAfterTheNamedLevel()
	{
		AdProvider.requestedAds.Clear();
		Run("load Region0Level4", "click OKButton");
		BuySmallCreditsPackage();
		RunUntilScore("click ShowHintPanelButton", "click TakeHintButton", "click SimulateButton", "click CarsButton");
		string rate = Run("click NextButton", "screen");
		Assert.Equal("Do you like the game? Please rate it!", Value(rate, "RateText"));
		Assert.Null(Value(rate, "TotalScoreValue"));
		Assert.Empty(AdProvider.requestedAds);
		Assert.Contains("scene: Region0", Run("click ReturnButton", "frames 10", "screen"));
		Assert.Single(AdProvider.requestedAds);
	}
}
