using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// A player's press on a button reaches the ButtonHandler above it, and the rules of the GUI framework under that.
public class GuiTests : GameTest
{
	// the edit screen of Region0Level3 (wood and steel), its checkpoint message closed, the foldouts away
	static readonly string[] _level3 = { "load Region0Level3", "frames 10", "click OKButton" };

	static Vector2 ScreenPoint(string name)
	{
		GameObject go = GameObject.Find(name);
		Vector3 p = go.GetComponent<PointableWidget>().guiCamera.WorldToScreenPoint(go.GetComponent<Collider>().bounds.center);
		return new Vector2(p.x, p.y);
	}

	static string[] ToggledOn(string groupName)
	{
		return GameObject.Find(groupName).GetComponent<ToggleButtonGroupHandler>().buttons.Where(b => b.IsToggledOn()).Select(b => b.name).ToArray();
	}

	[Fact]
	public void PressReachesTheHandlerAboveTheButton()
	{
		Run("load ExitConfirmation", "click NoButton");
		Assert.Contains("scene: StartMenu", Screen());
	}

	[Fact]
	public void ToggleGroup_KeepsExactlyThePressedMaterialOn()
	{
		// a foldout button first slides its foldout back in, then takes the press
		Run(_level3);
		Run("click SteelButton", "frames 20", "click SteelButton");
		Assert.Equal(new[] { "SteelButton" }, ToggledOn("Materials"));
		Assert.Equal(BridgeLinkType.Steel, BridgeController.Instance.GetCurrentBuildType());

		Run("click WoodButton", "frames 20", "click WoodButton");
		Assert.Equal(new[] { "WoodButton" }, ToggledOn("Materials"));
		Assert.Equal(BridgeLinkType.Wood, BridgeController.Instance.GetCurrentBuildType());
	}

	[Fact]
	public void ToggleButton_FlipsBeforeItsHandlerReadsIt()
	{
		Run(_level3);
		ConstructionPlane plane = Object.FindObjectOfType<ConstructionPlane>();
		Run("click GridButton");
		Assert.True(GameObject.Find("GridButton").GetComponent<Button>().IsToggledOn());
		Assert.Equal(ConstructionPlane.Grid.Grid8x8, plane.GetCurrentGrid());
		Run("click GridButton");
		Assert.False(GameObject.Find("GridButton").GetComponent<Button>().IsToggledOn());
		Assert.Equal(ConstructionPlane.Grid.Grid4x4, plane.GetCurrentGrid());
	}

	[Fact]
	public void NoPress_FromADisabledButton_ADisabledCollider_OrDownAndUpOverDifferentButtons()
	{
		// a locked level's button is disabled (isEnabled false): neither its handler nor its group takes the press
		string region = Run("load Region0", "click Level1Button", "screen");
		Assert.Contains("LevelName: Bridge 1", region);
		Assert.Equal(new[] { "Level0Button" }, ToggledOn("RegionMap(Clone)"));

		// the store menu turns off the colliders of the level's GUI: the simulate button takes no press
		Run(_level3);
		string store = Run("click InAppStoreMenuButton", "click SimulateButton", "screen");
		Assert.Contains("state: Edit", store);
		Assert.Contains("ReturnButton", store);

		// down over YesButton, up over NoButton: neither quits nor goes back
		Run("load ExitConfirmation");
		Input.SetFingers(ScreenPoint("YesButton"));
		EngineHost.Frame();
		Input.SetFingers(ScreenPoint("NoButton"));
		EngineHost.Frame();
		Input.SetFingers();
		EngineHost.Frames(10);
		Assert.Equal("ExitConfirmation", SceneManager.GetActiveScene().name);
		Assert.False(EngineHost.quitRequested);
	}
}
