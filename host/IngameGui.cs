using System;
using OldFingerGestures;
using TordeRel;
using UnityEngine;
using static Host.Builder;
using TutorialElement = TutorialButtonHandler.TutorialElement;

namespace Host
{
	// The GUI prefab that BridgeController instantiates in a level (Ingame and its branches), with the menus it opens.
	public static class IngameGui
	{
		// Ingame's message fields and their texts
		static readonly string[] _messages = {
			"tutorialRemindDoubleTap", "LC_Tutorial_RemindDoubleTap",
			"messageFreeBuildModeUnlocked", "LC_Message_FreeBuildModeUnlocked",
			"messageFreeBuildModeUnlockedGame", "LC_Message_FreeBuildModeUnlockedGame",
			"messageTooManyLinksBuilt", "LC_Message_TooManyLinksBuilt",
			"messageNoInternetConnection", "LC_Message_NoInternetConnection",
			"hintMessage", "LC_Message_Hint",
			"fineGridMessage", "LC_Message_FineGrid",
			"fineGridMessage2", "LC_Message_FineGrid2",
			"slopeMessage", "LC_Message_Slope",
			"checkpointMessage", "LC_Message_Checkpoint",
			"juggernautDisabledBecauseDefaultWorldNotFinishedMessage", "LC_Message_JuggernautUnlockDefaultWorld",
			"juggernautDisabledBecauseTruckNotAccomplishedMessage", "LC_Message_JuggernautUnlockTruck",
			"juggernautDisabledBecauseDemoVersionMessage", "LC_Message_JuggernautDemoVersion",
			"crazyLevelMessage", "LC_Message_CrazyLevel",
			"checkpointMissedMessage", "LC_Message_CheckpointMissed",
			"winterworldSlopeMessage", "LC_Message_Winterworld_Slope",
			"winterworldCheckpointMessage", "LC_Message_Winterworld_Checkpoint",
			"winterworldCheckpointMissedMessage", "LC_Message_Winterworld_CheckpointMissed",
			"winterworldSantaClausMessage", "LC_Message_Winterworld_SantaClausIntro",
			"easterworldSlopeMessage", "LC_Message_Easterworld_Slope",
			"easterworldCheckpointMessage", "LC_Message_Easterworld_Checkpoint",
			"easterworldCheckpointMissedMessage", "LC_Message_Easterworld_CheckpointMissed",
			"easterworldEasterBunnyMessage", "LC_Message_Easterworld_EasterBunnyIntro",
			"easterworldFlowerJointMessage", "LC_Message_Easterworld_FlowerJoint",
			"halloweenworldSlopeMessage", "LC_Message_Halloweenworld_Slope",
			"halloweenworldCheckpointMessage", "LC_Message_Halloweenworld_Checkpoint",
			"halloweenworldCheckpointMissedMessage", "LC_Message_Halloweenworld_CheckpointMissed",
			"halloweenworldHalloweenCartMessage", "LC_Message_Halloweenworld_HalloweenCartIntro",
			"halloweenworldFlowerJointMessage", "LC_Message_Halloweenworld_FlowerJoint",
		};

		public static GameObject Build(int region, int level)
		{
			GameObject root = GuiPrefab("Ingame", typeof(Ingame), typeof(DragGestureRecognizer));
			Ingame ingame = root.GetComponent<Ingame>();
			Camera camera = GuiCamera(root.transform);
			ingame.GUICamera = ingame.mouseOverGUICamera = camera;
			Gui("Tooltip", root.transform, 0f, 0f, typeof(BridgeTooltip));
			Transform build = Branch("Build", root.transform).transform;

			GameObject fixedBranch = Gui("Fixed", build, 0f, 0f, typeof(MapButtonHandler));
			Transform f = fixedBranch.transform;
			Label("LevelNameLabel", f, 0f, 3.55f);
			tk2dTextMesh money = Label("MoneyLabel", f, 0f, 3.2f);
			Add<MoneyLabel>(money.gameObject);
			Gui("BarMoneyUnlocked", f, 1.9f, 3.2f, typeof(MeshRenderer), typeof(BarMoneyUnlocked));
			Add<BuildElementsCounter>(Label("BuildElementsCounter", f, 0f, 2.85f).gameObject);
			Add<InAppStoreCreditsVisualization>(Label("Credits", f, 2.2f, 3.55f).gameObject);
			ingame.unlockFreeBuildModeButton = Btn("InAppStoreMenuButton", f, 3.6f, 3.4f);
			Add<InAppStoreLevelCostVisualization>(Label("Cost", ingame.unlockFreeBuildModeButton.transform, 0f, -0.35f).gameObject);
			ingame.hintPanelButton = Btn("ShowHintPanelButton", f, 4.6f, 3.4f);
			ingame.zoomButtons = new[] { Btn("ZoomInButton", f, -3.6f, -3.4f), Btn("ZoomOutButton", f, -2.6f, -3.4f) };
			MapButtonHandler map = fixedBranch.GetComponent<MapButtonHandler>();
			map.inAppStoreMenu = StoreMenu().transform;
			map.hintPanelPrefab = HintPanel();

			GameObject edit = Gui("Edit", build, 0f, 0f, typeof(EditMapButtonHandler));
			edit.GetComponent<EditMapButtonHandler>().clearBridgeMenuPrefab = Dialog("ClearBridgeMenu", "LC_ClearBridge_Question", typeof(ClearBridgeMenuButtonHandler), "YesButton", "NoButton").transform;
			ingame.simulateButton = Btn("SimulateButton", edit.transform, 4.6f, -3.4f);
			ingame.undoButton = Btn("UndoButton", edit.transform, 3.6f, -3.4f);
			ingame.gridButton = Toggle("GridButton", edit.transform, 2.6f, -3.4f);
			Add<GridButton>(ingame.gridButton.gameObject);
			ingame.leftFoldout = Foldout("LeftFoldout", edit.transform, -4.6f, ingame);
			ingame.leftFoldoutHandle = Handle("Handle", ingame.leftFoldout, 0f, 4.4f, camera);
			ingame.leftFoldoutHandle2 = Handle("Handle2", ingame.leftFoldout, 2.5f, 0.6f, camera);
			ingame.leftFoldoutHandle3 = Handle("Handle3", ingame.leftFoldout, -2.5f, 0.6f, camera);
			Transform materials = Gui("Materials", ingame.leftFoldout, 0f, 0f, typeof(ToggleButtonGroupHandler), typeof(MaterialButtonsEnabler)).transform;
			Transform unlockedIcon = GuiPrefab("UnlockedIcon", typeof(MeshRenderer)).transform;
			string[] names = { MaterialButtonsEnabler.woodButtonName, MaterialButtonsEnabler.steelButtonName, MaterialButtonsEnabler.concreteButtonName, MaterialButtonsEnabler.cableButtonName };
			Button[] buttons = new Button[names.Length];
			for (int i = 0; i < names.Length; ++i)
			{
				buttons[i] = Btn(names[i], materials, 0f, 1.5f - i);
				Add<MaterialFreeBuildModeVisualization>(buttons[i].gameObject).unlockedIcon = unlockedIcon;
			}
			materials.GetComponent<ToggleButtonGroupHandler>().buttons = buttons;
			ingame.rightFoldout = Foldout("RightFoldout", edit.transform, 4.6f, ingame);
			ingame.rightFoldoutHandle = Handle("Handle", ingame.rightFoldout, 0f, 4.4f, camera);
			ingame.rightFoldoutHandle2 = Handle("Handle2", ingame.rightFoldout, 2.5f, 0.6f, camera);
			names = new[] { "SaveButton", "LoadButton", "ResetButton", "BackButton" };
			for (int i = 0; i < names.Length; ++i)
			{
				Btn(names[i], ingame.rightFoldout, 0f, 1.2f - 0.8f * i);
			}

			Transform simulate = Gui("Simulate", build, 0f, 0f, typeof(SimulateMapButtonHandler)).transform;
			Btn("EditButton", simulate, -4.6f, 3.4f);
			Btn("BackButton", simulate, -4.6f, -3.4f);
			Btn("CarsButton", simulate, -1f, -3.4f);
			Btn("TrucksButton", simulate, 0f, -3.4f);
			Btn("JuggernautButton", Gui(IsJuggernautEnabled(region, level) ? "On" : "Off", simulate, 1f, -3.4f).transform, 0f, 0f);
			ingame.pauseButtonGameObject = Toggle("PauseButton", simulate, 2.6f, -3.4f).gameObject;
			Btn("ResetButton", simulate, 3.6f, -3.4f);
			ingame.stressButtonGameObject = Toggle("StressButton", simulate, 4.6f, -3.4f).gameObject;
			Add<StressButton>(ingame.stressButtonGameObject);

			TutorialButtonHandler tutorial = (TutorialButtonHandler)Branch("Tutorial", root.transform, typeof(TutorialButtonHandler), typeof(BuildTutorial)).GetComponent(typeof(TutorialButtonHandler));
			tutorial.messageBoxPrefab = Dialog("MessageBox", null, typeof(MessageBox), "OKButton");
			tutorial.messageBoxWithAppStoreButtonPrefab = Dialog("MessageBoxWithAppStoreButton", null, typeof(MessageBox), "OKButton", "OpenAppStoreButton");
			Score(Branch("Score", root.transform, typeof(ScoreButtonHandler)).GetComponent<ScoreButtonHandler>());

			ingame.loadBridgePrefab = Scenes.SavegamePanel("LoadBridge", typeof(LoadBridgeButtonHandler), "LoadButton");
			ingame.saveBridgePrefab = Scenes.SavegamePanel("SaveBridge", typeof(SaveBridgeButtonHandler), "SaveButton");
			ingame.crosshairEnabled = true;
			ingame.crosshairPrefab = GuiPrefab("Crosshair", typeof(MeshRenderer), typeof(Crosshair));
			ingame.juggernautTutorial.creditsLabel = money.transform;
			ingame.juggernautTutorial.highlightPrefab = GuiPrefab("Glow", typeof(MeshRenderer), typeof(Animation)).transform;
			ingame.juggernautTutorial.juggernautUnlocked = Element("LC_Message_Juggernaut");
			for (int i = 0; i < _messages.Length; i += 2)
			{
				Set(ingame, _messages[i], Element(_messages[i + 1]));
			}
			// Ingame highlights the flower joint of these messages
			ingame.easterworldFlowerJointMessage.highlightPrefabs = ingame.halloweenworldFlowerJointMessage.highlightPrefabs = new[] { ingame.juggernautTutorial.highlightPrefab };
			ingame.tutorialPackages = new[] {
				Package(0, 0, Element("LC_Tutorial_R0L0_1"), Element("LC_Tutorial_R0L0_2"), Element(null, customAction: "BuildTutorial"),
					Element("LC_Tutorial_R0L0_3"), Element("LC_Tutorial_R0L0_4", TutorialElement.FoldoutAction.Hide)),
				Package(0, 1, Element("LC_Tutorial_R0L1_1", TutorialElement.FoldoutAction.Show)),
				Package(0, 2, Element("LC_Tutorial_R0L2_1")),
			};
			return root;
		}

		static bool IsJuggernautEnabled(int region, int level)
		{
			UnityEngine.Object dlc1 = UnityEngine.Object.FindObjectOfType(T("Dlc1"));
			return dlc1 != null && (bool)Call(dlc1, "IsJuggernautEnabledInLevel", region, level);
		}

		static TutorialElement Element(string text, TutorialElement.FoldoutAction foldout = TutorialElement.FoldoutAction.None, string customAction = null)
		{
			TutorialElement element = new TutorialElement { text = text, foldoutAction = foldout, customActionId = customAction };
			EngineHost.Deserialize(element);
			return element;
		}

		static Ingame.TutorialPackage Package(int region, int level, params TutorialElement[] elements)
		{
			return new Ingame.TutorialPackage { region = region, level = level, tutorialElements = elements };
		}

		// a foldout panel at a screen edge: open at time 1 of its clip, slid outwards at time 0
		static Transform Foldout(string name, Transform parent, float x, Ingame ingame)
		{
			GameObject go = Gui(name, parent, x, 0f, typeof(Animation), typeof(FoldoutAnimationEventForwarder));
			go.GetComponent<FoldoutAnimationEventForwarder>().ingame = ingame;
			AnimationClip clip = new AnimationClip();
			clip.legacy = true;
			clip.SetCurve("", typeof(Transform), "localPosition.x", AnimationCurve.Linear(0f, x * 1.1f, 0.2f, x));
			clip.AddEvent(new AnimationEvent { time = 0.01f, functionName = "OnToggleButtonsUnderFoldout" });
			clip.AddEvent(new AnimationEvent { time = 0.19f, functionName = "OnToggleFoldoutButtons" });
			go.GetComponent<Animation>().AddClip(clip, name);
			return go.transform;
		}

		static Transform Handle(string name, Transform foldout, float y, float height, Camera camera)
		{
			GameObject go = Gui(name, foldout, 0f, y, typeof(BoxCollider));
			go.GetComponent<BoxCollider>().size = new Vector3(1f, height, 0.2f);
			Add<EnsureFoldoutColliderProtrusion>(go).guiCamera = camera;
			return go.transform;
		}

		// a dialog prefab: a text (LocalizedLabel key, or set by a MessageBox) and its buttons in a row
		static GameObject Dialog(string name, string key, Type handler, params string[] buttons)
		{
			GameObject dialog = GuiPrefab(name, handler);
			tk2dTextMesh text = Label("Text", dialog.transform, 0f, 0.6f, key);
			MessageBox box = dialog.GetComponent<MessageBox>();
			if (box != null)
			{
				box.textMesh = text;
			}
			for (int i = 0; i < buttons.Length; ++i)
			{
				Btn(buttons[i], dialog.transform, 2f * i - (buttons.Length - 1), -1.2f, 1.4f);
			}
			return dialog;
		}

		static void Score(ScoreButtonHandler score)
		{
			Transform root = score.transform;
			Transform text = score.textBlock = Gui("TextBlock", root, 0f, 0f).transform;
			score.headlineLabel = Label("Headline", text, 0f, 2.5f);
			score.headlineLabel_penalty = Label("HeadlinePenalty", text, 0f, 2.1f);
			score.baseScoreLabel = Label("BaseScoreLabel", text, -1.5f, 1.2f);
			score.baseScoreValueLabel = Label("BaseScoreValue", text, 1.5f, 1.2f);
			score.bonusScoreLabel = Label("BonusScoreLabel", text, -1.5f, 0.6f);
			Add<BonusScoreGradient>(score.bonusScoreLabel.gameObject);
			score.bonusScoreValueLabel = Label("BonusScoreValue", text, 1.5f, 0.6f);
			score.totalScoreLabel = Label("TotalScoreLabel", text, -1.5f, 0f);
			score.totalScoreValueLabel = Label("TotalScoreValue", text, 1.5f, 0f);
			score.newHighScoreLabel = Label("NewHighScoreLabel", text, 0f, -0.6f);
			score.stamps = Gui("Stamps", root, 0f, 0f).transform;
			score.newHighScoreStamp = Gui("NewHighScoreStamp", score.stamps, 3.5f, 1.5f, typeof(MeshRenderer));
			score.truckStamp = Gui("TruckStamp", score.stamps, 3.5f, 0.5f, typeof(MeshRenderer));
			score.juggernautStamp = Gui("JuggernautStamp", score.stamps, 3.5f, -0.5f, typeof(MeshRenderer));
			score.retryButton = Btn("BackButton", root, -2f, -2.5f, 1.4f);
			score.facebookButton = Btn("FacebookButton", root, 0f, -2.5f, 1.4f);
			score.nextButton = Btn("NextButton", root, 2f, -2.5f, 1.4f);
			score.rateButton = Btn("BewertenButton", root, 0f, -1.5f, 1.4f).transform;
			score.rateText = Label("RateText", root, 0f, -1f, "LC_Score_Rate").transform;
			score.rateCloseButton = Btn("ReturnButton", root, 2f, -1.5f, 1.4f).transform;
			score.facebookDialogPrefab = Dialog("FacebookDialog", null, typeof(FacebookBox), "CancelButton");
		}

		static GameObject StoreMenu()
		{
			GameObject menu = GuiPrefab("InAppStoreMenu", typeof(FreeBuildModeButtonHandler));
			FreeBuildModeButtonHandler handler = menu.GetComponent<FreeBuildModeButtonHandler>();
			Transform selection = Gui("SelectionView", menu.transform, 0f, 0f).transform;
			handler.selectionView = selection.gameObject;
			handler.headline = Label("Headline", selection, 0f, 2.8f);
			Add<LocalizedLabel>(handler.headline.gameObject);
			Add<InAppStoreLevelCostVisualization>(Label("Cost", Btn("UnlockFreeBuildModeOfCurrentLevelButton", selection, -2f, 1.5f, 2.5f).transform, 0f, 0f).gameObject);
			Btn("UnlockFreeBuildModeButton", selection, 2f, 1.5f, 2.5f);
			handler.smallCreditsButtonText = Label("Text", Btn("GetSmallCreditsButton", selection, -2f, 0f, 2.5f).transform, 0f, 0f);
			handler.largeCreditsButtonText = Label("Text", Btn("GetLargeCreditsButton", selection, 2f, 0f, 2.5f).transform, 0f, 0f);
			Add<InAppStoreCreditsVisualization>(Label("Credits", selection, 0f, -1.2f).gameObject);
			Btn("ReturnButton", selection, 0f, -2.5f, 1.4f);
			Transform demo = Gui("DemoCoinsMessageView", menu.transform, 0f, 0f).transform;
			handler.demoCoinsMessageView = demo.gameObject;
			Label("Text", demo, 0f, 1f, "LC_InAppStore_DemoCoins");
			Btn("OKButton", demo, -1.5f, -1.5f, 1.4f);
			Btn("OpenAppStoreButton", demo, 1.5f, -1.5f, 1.4f);
			return menu;
		}

		static GameObject HintPanel()
		{
			GameObject panel = GuiPrefab("HintPanel", typeof(HintSelectionPanel));
			HintSelectionPanel handler = panel.GetComponent<HintSelectionPanel>();
			handler.costLabel = Label("CostLabel", panel.transform, 0f, 3f);
			handler.takeHintButton = Btn("TakeHintButton", panel.transform, 2f, -3f, 1.4f);
			Btn("ReturnButton", panel.transform, -2f, -3f, 1.4f);
			handler.jointPrefab = Prefab("HintJoint", Vector3.zero);
			foreach (string kind in new[] { "Wood", "Steel", "Concrete", "Cable", "TrackWood", "TrackSteel" })
			{
				Set(handler, char.ToLower(kind[0]) + kind.Substring(1) + "LinkPrefab", Prefab("Hint" + kind, Vector3.zero, typeof(MeshRenderer), typeof(GhostlineUV)));
				Set(handler, "built" + kind + "LinkPrefab", Prefab("HintBuilt" + kind, Vector3.zero, typeof(MeshRenderer), typeof(GhostlineUV)));
			}
			return panel;
		}
	}
}
