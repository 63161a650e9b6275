using System.Linq;
using UnityEngine;
using Xunit;

// Building, editing and simulating a bridge in a level, as a player drives it, and the rules they rest on.
public class BridgeTests : GameTest
{
	// a plain deck of four wood track links over Region0Level1 (-5..5)
	static readonly string[] PlainDeck = { "drag -5 0 -2 0", "drag -2 0 1 0", "drag 1 0 3 0", "drag 3 0 5 0", "screen" };

	static string Links(string screen)
	{
		int i = screen.IndexOf("links:");
		return screen.Substring(i, screen.IndexOf("joints:") - i);
	}

	static string Joints(string screen)
	{
		int i = screen.IndexOf("joints:");
		int end = screen.IndexOf("vehicles:");
		return end < 0 ? screen.Substring(i) : screen.Substring(i, end - i);
	}

	[Fact]
	public void Build_SnapsToTheGrid_CountsTheCost_MakesTracksOnTheZeroLine()
	{
		Run("load Region0Level3", "click OKButton", "click SteelButton", "click SteelButton");
		string screen = Run("drag -7 0 -4.8 0.3", "screen");
		Assert.Contains("Steel track (-7,0)-(-5,0)", screen);
		Assert.Contains("(-5,0)\n", screen);
		// 2 units of steel (500) and a joint (200)
		Assert.Contains("MoneyLabel: Budget: 1200/7000", screen);

		Assert.Contains("Steel (-5,0)-(-4,1)", Run("drag -5 0 -4.3 1.2", "screen"));
		Assert.Contains("Steel (-4,1)-(-2.5,2.5)", Run("click GridButton", "drag -4 1 -2.6 2.4", "screen"));
	}

	[Fact]
	public void Build_RefusesObstaclesBudgetOverlapsAndTooManyLinks_AndPinsTooLongDrags()
	{
		Run("load Region0Level3", "click OKButton");
		// into the left bank, from nowhere, onto the existing link
		string none = Links(Screen());
		Assert.Equal(none, Links(Run("drag -7 -2 -9 -3", "drag -7 -2 -8 0", "drag -3 1 -1 1", "screen")));
		Run("drag -7 0 -3 0");
		Assert.DoesNotContain("(-7,0)-(-5,0)", Run("drag -7 0 -5 0", "screen"));

		// too long: the link stops within the material's reach (wood 4)
		string pinned = Run("drag -3 0 4 0", "screen");
		Assert.Contains("Wood track (-3,0)-(", pinned);
		Assert.DoesNotContain("(4,0)", pinned);

		Run("click UndoButton", "frames 10", "click UndoButton", "frames 10", "click SteelButton", "click SteelButton");
		Run("drag -7 0 -3 0", "drag -3 0 1 0", "drag 1 0 5 0");
		Assert.Contains("Budget: 6600/7000", Screen());
		Assert.DoesNotContain("(5,0)-(7,0)", Run("drag 5 0 7 0", "screen"));

		BridgeController.Instance.MaximumAllowedLinks = 3;
		string tooMany = Run("click WoodButton", "click WoodButton", "drag -3 0 -2 1", "screen");
		Assert.DoesNotContain("(-2,1)", tooMany);
		Assert.Contains("Text: " + Localizer.Text("LC_Message_TooManyLinksBuilt"), tooMany);
	}

	[Fact]
	public void Concrete_BuildsOnlyVerticalPillarsFromAConcreteBase_AndSurvivesASimulation()
	{
		Run("load Region2Level4", "click OKButton", "click OKButton", "click ConcreteButton", "click ConcreteButton");
		Assert.DoesNotContain("Concrete", Run("drag -9 -2 -9 0", "screen"));
		string pillar = Run("drag 0 -6 2 0", "screen");
		Assert.Contains("Concrete (0,-6)-(0,0)", pillar);
		Assert.Contains("(0,-3) grounded\n  (0,0) grounded", pillar);
		// one pillar a base
		Assert.Equal(Links(pillar), Links(Run("drag 0 -6 0 -3", "screen")));

		Run("click WoodButton", "click WoodButton", "drag -9 0 -5 0", "drag -5 0 -1 0", "drag -1 0 0 0", "drag 0 0 4 0");
		string built = Screen();
		Assert.Contains("Wood track (-1,0)-(0,0)", built);
		string again = Run("click SimulateButton", "click CarsButton", "frames 60", "click EditButton", "screen");
		Assert.Equal(Links(built), Links(again));
		Assert.Equal(Joints(built), Joints(again));

		// a pillar handed out again through Init keeps only its new parts
		BridgeLink concrete = Object.FindObjectsOfType<BridgeLink>().First(l => l.LinkType == BridgeLinkType.CONCRETE);
		int parts = concrete.transform.childCount;
		concrete.Init(BridgeLinkType.CONCRETE, concrete.GetJoint(0), concrete.GetJoint(1), BuildTrackMode.NONE, false);
		Run("frames 1");
		Assert.Equal(parts, concrete.transform.childCount);
	}

	[Fact]
	public void Edit_RemovesUndoesMovesResetsAndMovesTheCamera()
	{
		Run("load Region0Level3", "click OKButton", "drag -7 0 -4 0", "drag -4 0 -1 0", "drag -7 0 -5 2", "drag -5 2 -4 0");
		string built = Screen();

		Assert.DoesNotContain("(-4,0)-(-1,0)", Run("tap -2.5 0", "tap -2.5 0", "screen"));
		Assert.Equal(Links(built), Links(Run("click UndoButton", "frames 10", "screen")));
		string noJoint = Run("tap -5 2", "tap -5 2", "screen");
		Assert.DoesNotContain("(-5,2)", noJoint);
		Assert.Contains("Wood track (-7,0)-(-4,0)", noJoint);
		Assert.Equal(Links(built), Links(Run("click UndoButton", "frames 10", "screen")));

		// a free joint follows the finger as far as its links stay in reach (wood 4)
		string moved = Run("hold -5 2 -5 8", "screen");
		Assert.Contains("Wood (-5,3)-(-4,0)", moved);
		Assert.Contains("Wood (-7,0)-(-5,3)", moved);
		Assert.Equal(Links(built), Links(Run("click UndoButton", "frames 10", "screen")));
		// a moved deck joint: the default world's rule makes no sloped road
		Assert.Contains("Wood (-7,0)-(-4,-1)", Run("hold -4 0 -4 -1", "screen"));
		// the fourth undo also reminds of the double tap
		Assert.Equal(Links(built), Links(Run("click UndoButton", "frames 10", "click OKButton", "screen")));

		Run("click ResetButton", "click ResetButton", "click NoButton");
		Assert.Equal(Links(built), Links(Screen()));
		Assert.Equal("links:\n", Links(Run("click ResetButton", "click ResetButton", "click YesButton", "screen")));
		Assert.Contains("Wood track (-7,0)-(-4,0)", Run("drag -7 0 -4 0", "screen"));

		Vector3 camera = Camera.main.transform.position;
		Run("pinch 2");
		Assert.True(Camera.main.transform.position.z < camera.z - 1f);
		for (int i = 0; i < 6; ++i) Run("drag 3 8 3 -5");
		// panned up to the level's top (plane y 14)
		Assert.Equal(28f, Camera.main.transform.position.y, 1);
	}

	[Fact]
	public void Simulate_LoadsTheBridge_PausesResetsEdits_AndCarsPassingTheCheckpointAccomplishTheLevel()
	{
		Run("load Region0Level1", "click OKButton");
		string built = Run(PlainDeck);
		string driving = Run("click SimulateButton", "click CarsButton", "frames 90", "screen");
		Assert.Contains("state: Simulate", driving);
		Assert.Contains("Car(Clone) (", driving);
		Assert.Contains(" now (", Joints(driving));
		Assert.Contains(Object.FindObjectsOfType<BridgeLink>(), l => l.GetComponent<MeshFilter>().mesh.colors.Any(c => c.r > 0f));

		Run("click PauseButton");
		string paused = Screen();
		Run("frames 30");
		Assert.Equal(paused, Screen());
		string reset = Run("click PauseButton", "click ResetButton", "screen");
		Assert.Equal(Joints(built), Joints(reset));
		Assert.DoesNotContain("vehicles:", reset);
		string edit = Run("click EditButton", "screen");
		Assert.Contains("state: Edit", edit);
		Assert.Equal(Links(built), Links(edit));

		string done = Run("click SimulateButton", "click CarsButton", "frames 600", "screen");
		Assert.Contains("state: Score", done);
		Assert.True(PlayerProfile.Instance.IsAccomplished(0, 1, false));
	}

	[Fact]
	public void OverloadedLinkBreaks_AndEditBringsItBack()
	{
		// the juggernaut, unlocked by the last default-world level and the trucks in this one
		PlayerProfile.Instance.NotifyLevelAccomplished(4, 7, VehicleId.Car, 1, false);
		PlayerProfile.Instance.NotifyLevelAccomplished(0, 1, VehicleId.Truck, 1, false);
		Run("load Region0Level1", "click OKButton", "click OKButton", "click OKButton");
		string built = Run(PlainDeck);
		Assert.DoesNotContain("broken", built);

		string broken = Run("click SimulateButton", "click JuggernautButton", "frames 600", "screen");
		Assert.Contains("broken", broken);
		Assert.Contains("BridgeBroke", broken);
		Assert.Contains("state: Simulate", broken);
		Assert.Equal(Links(built), Links(Run("click EditButton", "screen")));

		// a broken link handed out again through Init carries loads
		BridgeLink reused = Object.FindObjectsOfType<BridgeLink>().First();
		reused.Break();
		reused.Init(reused.LinkType, reused.GetJoint(0), reused.GetJoint(1), BuildTrackMode.NONE, false);
		Assert.False(reused.IsBroken());
		Assert.True(reused.GetComponent<Rigidbody>().isKinematic);
	}
}
