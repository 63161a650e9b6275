using System;
using System.Linq;
using System.Text.RegularExpressions;
using TordeRel;
using UnityEngine;
using static Host.Builder;

namespace Host
{
	// Builds each scene the game loads by name (EngineHost.sceneBuilder).
	public static class Scenes
	{
		public const string Entry = "EntryScene";

		static readonly string[] _singletons = {
			"PlayerProfile", "RegionLoader", "LevelLoader", "SavegameController", "ScreenController",
			"BridgeConstructorInAppStore", "InAppStoreManager", "Dlc1", "Dlc2Trains", "Winterworld", "Easterworld",
			"Halloweenworld", "Cheat", "Achievements", "Leaderboards", "GamersNetwork", "Flurry",
			"FacebookAuthorizerController", "DefaultScreenshots", "Screenshooter", "TouchScreenGesturesWithNativeInput"
		};

		static readonly Regex _regionOrLevel = new Regex("^Region([0-9]+)(?:Level([0-9]+))?$");

		public static bool Build(string scene)
		{
			if (!Exists(scene)) return false;
			BeginScene();
			Match m = _regionOrLevel.Match(scene);
			if (!m.Success) _Menu(scene)();
			else if (!m.Groups[2].Success) Region(int.Parse(m.Groups[1].Value));
			else Level.Build(int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value));
			return true;
		}

		// a DLC1 region or level, or a paid trains level, while its purchase is not made (the menus refuse them too)
		public static bool IsUnpaid(string scene)
		{
			Match m = _regionOrLevel.Match(scene);
			if (!m.Success) return false;
			int region = int.Parse(m.Groups[1].Value);
			if (RegionLoader.IsDlc1WorldRegion(region)) return !(bool)Call(UnityEngine.Object.FindObjectOfType(T("Dlc1")), "IsAcquired");
			// the first trains region, as RegionMapButtonHandler checks it
			return region == 10 && m.Groups[2].Success && int.Parse(m.Groups[2].Value) >= Dlc2Trains.Instance.firstLevelThatRequiresPurchase && !Dlc2Trains.Instance.IsAcquired();
		}

		public static bool Exists(string scene)
		{
			Match m = _regionOrLevel.Match(scene);
			if (!m.Success) return _Menu(scene) != null;
			int r = int.Parse(m.Groups[1].Value);
			return r < RegionLoader.regionCount && (!m.Groups[2].Success || int.Parse(m.Groups[2].Value) < LevelLoader.GetUsedLevelCountForRegion(r));
		}

		static Action _Menu(string scene)
		{
			switch (scene)
			{
				case Entry: return BuildEntry;
				case "StartMenu": return StartMenu;
				case "MenuLoadingScreen":
				case "LevelLoadingScreen": return () => Label("LoadingLabel", Menu(scene).transform, 0f, 0f, "LC_Loading");
				case "WorldMap": return WorldMap;
				case "ExitConfirmation": return () => Confirmation(scene, typeof(ExitConfirmationButtonHandler), "LC_Exit_Question");
				case "RestartConfirmation": return () => Confirmation(scene, typeof(RestartConfirmationButtonHandler), "LC_Restart_Question");
				case "DemoSplashScreen": return DemoSplash;
				case "Dlc1SplashScreen": return Dlc1Splash;
				case "Dlc2TrainsSplashScreen": return () => Page("Page", Menu(scene, typeof(Dlc2TrainsSplashScreenButtonHandler)).transform, "LC_DLC2_Splash_Text", "BackButton");
				case "UnlockCode": return () => Page("Page", Menu(scene, typeof(TordeRel.UnlockCode.UnlockCodeButtonHandler)).transform, "LC_UnlockCode_Title", "ExitButton");
			}
			return null;
		}

		static void BuildEntry()
		{
			GameObject app = Go("Application", null, Vector3.zero, typeof(BridgeConstructorApplication), typeof(EntryScene));
			BridgeConstructorApplication application = app.GetComponent<BridgeConstructorApplication>();
			application.shopURL_currentOS = "https://store.invalid/bridge-constructor";
			application.isStressButtonAvailable = true;
			foreach (string name in _singletons)
			{
				Go(name, app.transform, Vector3.zero, T(name));
			}
			app.GetComponentInChildren<LevelLoader>().levelInfoTable = Resources.Load<TextAsset>("LevelInfo");
			DefaultScreenshots screenshots = app.GetComponentInChildren<DefaultScreenshots>();
			Texture2D blank = new Texture2D(16, 16);
			screenshots.slotPlaceholderScreenshot = blank;
			for (int r = 0; r < RegionLoader.regionCount; ++r)
			{
				Set(screenshots, "region" + r + "DefaultScreenshots", Enumerable.Repeat(blank, LevelLoader.levelCount).ToArray());
			}
		}

		static void StartMenu()
		{
			GameObject root = Menu("StartMenu", typeof(StartMenuButtonHandler));
			Label("Title", root.transform, 0f, 2.5f, "LC_StartMenu_Title");
			Btn("PlayButton", root.transform, 0f, 0.5f, 2f);
			Btn("ResetButton", root.transform, -1.5f, -1.5f, 2f);
			Btn("ExitButton", root.transform, 1.5f, -1.5f, 2f);
			GameObject unlockCode = Gui("UnlockCode", root.transform, 4.8f, 3.5f, typeof(OpenUnlockCodeGuiButtonHandler));
			Set(unlockCode.GetComponent<OpenUnlockCodeGuiButtonHandler>(), "sceneName", "UnlockCode");
			Gui("UnlockCodeButton", unlockCode.transform, 0f, 0f, typeof(BoxCollider), typeof(OpenUnlockCodeGuiButton)).GetComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.2f);
			Add<EnableRestorePurchasesButton>(Btn("RestorePurchasesButton", root.transform, 0f, -3f, 2f).gameObject);
		}

		static void WorldMap()
		{
			GameObject root = Menu("WorldMap", typeof(WorldMapButtonHandler));
			Label("Title", root.transform, 0f, 3f, "LC_WorldMap_Title");
			Btn("BackButton", root.transform, -4.5f, 3.3f);
			for (int r = 0; r < RegionLoader.regionCount; ++r)
			{
				Btn("Region" + r + "Button", root.transform, -4.2f + 1.4f * (r % 7), r < 7 ? 1.2f : -0.8f, 1.2f, 0.8f);
			}
			GameObject dlc1 = Btn("Dlc1Button", root.transform, 3.5f, -3f, 1.5f).gameObject;
			GameObject check = Gui("Check", dlc1.transform, 0f, 0f, typeof(MeshRenderer));
			check.SetActive(false);
			Dlc1Button dlc1Button = Add<Dlc1Button>(dlc1);
			dlc1Button.getItNowText = Label("GetItNow", dlc1.transform, 0f, 0.4f, "LC_DLC1_GetItNow").gameObject;
			dlc1Button.checkImage = check;
			Add<Animation>(dlc1);
			Add<DisableIfDlc1SlopeManiaIsDisabled>(dlc1);
		}

		static void Confirmation(string scene, Type handler, string question)
		{
			GameObject root = Menu(scene, handler);
			Label("Question", root.transform, 0f, 1f, question);
			Btn("YesButton", root.transform, -1.5f, -1f);
			Btn("NoButton", root.transform, 1.5f, -1f);
		}

		// a page of a splash screen: a text and one button under it
		static Transform Page(string name, Transform root, string key, string button)
		{
			Transform page = Gui(name, root, 0f, 0f).transform;
			Label("Text", page, 0f, 1f, key);
			Btn(button, page, 0f, -2f);
			return page;
		}

		static void DemoSplash()
		{
			DemoSplashScreenButtonHandler handler = Menu("DemoSplashScreen", typeof(DemoSplashScreenButtonHandler)).GetComponent<DemoSplashScreenButtonHandler>();
			handler.screen1 = Page("Screen1", handler.transform, "LC_Demo_Splash_Text1", "WeiterButton");
			handler.screen2 = Gui("Screen2", handler.transform, 0f, 0f).transform;
			Label("Text", handler.screen2, 0f, 1.5f, "LC_Demo_Splash_Text2");
			Btn("KaufenButton", handler.screen2, -1.5f, -2.5f);
			Btn("SpäterButton", handler.screen2, 1.5f, -2.5f);
		}

		static void Dlc1Splash()
		{
			Dlc1SplashScreenButtonHandler handler = Menu("Dlc1SplashScreen", typeof(Dlc1SplashScreenButtonHandler)).GetComponent<Dlc1SplashScreenButtonHandler>();
			Transform root = handler.transform;
			handler.screen1 = Page("Screen1", root, "LC_DLC1_Splash_Text1", "WeiterButton");
			handler.screen2 = Gui("Screen2", root, 0f, 0f).transform;
			handler.text2_2 = Label("Text2_2", handler.screen2, 0f, 1f);
			Add<LocalizedLabel>(handler.text2_2.gameObject);
			Btn("KaufenButton", handler.screen2, -1.5f, -2.5f);
			Btn("SpäterButton", handler.screen2, 1.5f, -2.5f);
			handler.bought = Page("Bought", root, "LC_DLC1_Splash_Bought", "OKButton");
			handler.failure = Page("Failure", root, "LC_DLC1_Splash_Failure", "OKButton");
			handler.errorLabel = Label("ErrorLabel", root, 0f, -3.3f);
		}

		static void Region(int region)
		{
			GameObject gui = Gui("RegionGUI", null, 0f, 0f, typeof(RegionGUI));
			RegionGUI regionGUI = gui.GetComponent<RegionGUI>();
			regionGUI.regionMapAttachmentPoint = "Map/CenterCenter";
			Camera camera = GuiCamera(gui.transform);
			GameObject map = Branch("Map", gui.transform, typeof(RegionMapButtonHandler), typeof(ScreenEdgeLayout));
			map.GetComponent<ScreenEdgeLayout>().GUICamera = camera;
			RegionMapButtonHandler handler = map.GetComponent<RegionMapButtonHandler>();

			Transform topLeft = Gui("TopLeft", map.transform, -5.12f, 3.84f).transform;
			Btn("BackButton", topLeft, 0.6f, -0.4f);
			handler.regionNameLabel = Label("RegionNameLabel", topLeft, 3f, -0.4f);
			Transform topRight = Gui("TopRight", map.transform, 5.12f, 3.84f).transform;
			Btn("ScoreButton", topRight, -0.6f, -0.4f);
			Btn("LoadButton", topRight, -1.6f, -0.4f);
			Transform center = Gui("CenterCenter", map.transform, 0f, 0f).transform;
			Label("Text", Btn("PlayButton", center, 0f, -2.3f, 1.6f, 0.6f).transform, 0f, 0f);
			Transform bottomLeft = Gui("BottomLeft", map.transform, -5.12f, -3.84f).transform;
			handler.levelNameLabel = Label("LevelName", bottomLeft, 1.5f, 1.2f);
			handler.levelInfoLengthLabel = Label("LengthLabel", bottomLeft, 1.5f, 0.8f);
			handler.levelInfoHighScore = Label("HighScoreLabel", bottomLeft, 1.5f, 0.4f);
			handler.levelInfoHighScoreIcon = Gui("HighScoreIcon", bottomLeft, 0.4f, 0.4f, typeof(MeshRenderer));
			handler.levelInfoHighScoreIconBg = Gui("HighScoreIconBg", bottomLeft, 0.4f, 0.4f, typeof(MeshRenderer));
			handler.screenshotPane = Gui("ScreenshotPane", bottomLeft, 1.5f, 2.4f, typeof(MeshRenderer)).transform;
			Transform bottomRight = Gui("BottomRight", map.transform, 5.12f, -3.84f).transform;
			handler.levelInfoMaterialWoodButton = Btn("WoodButton", bottomRight, -3.4f, 0.4f);
			handler.levelInfoMaterialSteelButton = Btn("SteelButton", bottomRight, -2.6f, 0.4f);
			handler.levelInfoMaterialConcreteButton = Btn("ConcreteButton", bottomRight, -1.8f, 0.4f);
			handler.levelInfoMaterialCableButton = Btn("CableButton", bottomRight, -1.0f, 0.4f);
			foreach (string field in new[] { "santaClausSpriteCollectionData", "easterBunnySpriteCollectionData", "cargoTrainSpriteCollectionData", "halloweenCartSpriteCollectionData" })
			{
				Set(handler, field, Gui(field, map.transform, 0f, 0f, typeof(tk2dSpriteCollectionData)).GetComponent<tk2dSpriteCollectionData>());
			}
			Set(handler, "cargoTrainSpriteName", "region_node_overlay_cargotrain");

			regionGUI.regionMapPrefab = RegionMap(region);
			regionGUI.loadBridgePrefab = SavegamePanel("LoadBridge", typeof(LoadBridgeButtonHandler), "LoadButton");
		}

		static GameObject RegionMap(int region)
		{
			GameObject link = GuiPrefab("Link", typeof(MeshRenderer), typeof(tk2dSprite), typeof(Link));
			Link linkPrefab = link.GetComponent<Link>();
			linkPrefab.activeSprite = "region_link_active";
			linkPrefab.referenceLength = 1f;

			GameObject map = GuiPrefab("RegionMap", typeof(ToggleButtonGroupHandler));
			int count = LevelLoader.GetUsedLevelCountForRegion(region);
			Transform previous = Gui("node_start", map.transform, -4f, 1.5f).transform;
			for (int l = 0; l <= count; ++l)
			{
				bool end = l == count;
				float x = -3.2f + 6.4f * l / count;
				GameObject node = Gui(end ? "node_end" : "Level" + l, map.transform, x, l % 2 == 0 ? 1.2f : 0.4f, typeof(Node));
				Node n = node.GetComponent<Node>();
				n.linkPrefab = linkPrefab;
				n.predecessors = new[] { previous };
				n.toDoSprite = "region_node_todo";
				n.toDoSelectedSprite = "region_node_todo_selected";
				n.doneSprite = "region_node_done";
				n.doneSelectedSprite = "region_node_done_selected";
				previous = node.transform;
				if (end) break;
				Btn("Level" + l + "Button", node.transform, 0f, 0f, 0.3f, 0.3f);
				Gui("done", node.transform, 0f, 0.25f, typeof(MeshRenderer));
				Gui("unlocked", node.transform, 0.2f, 0.25f, typeof(MeshRenderer));
				Gui("TruckOverlay", node.transform, 0f, -0.25f, typeof(MeshRenderer), typeof(tk2dSprite));
			}
			return map;
		}

		// the load (and save) panel of the region screen and of a level: slot buttons, a screenshot, the action button
		public static GameObject SavegamePanel(string name, Type handlerType, string actionButton)
		{
			GameObject panel = GuiPrefab(name, handlerType);
			SavegameButtonHandler handler = (SavegameButtonHandler)panel.GetComponent(handlerType);
			GameObject content = Branch("Panel", panel.transform);
			handler.slotButtonGroup = Gui("Slots", content.transform, 0f, 0f, typeof(ToggleButtonGroupHandler)).transform;
			for (int i = 0; i < SavegameController.maxSavegames; ++i)
			{
				Btn("Savegame" + i + "Button", handler.slotButtonGroup, -3.5f + 1.4f * i, 1.8f, 1.2f, 0.8f);
			}
			handler.screenshotPane = Gui("ScreenshotPane", content.transform, 0f, -0.4f, typeof(MeshRenderer)).transform;
			SpriteButton action = Btn(actionButton, content.transform, 2f, -2.8f, 1.4f);
			Btn("BackButton", content.transform, -2f, -2.8f, 1.4f);
			if (handler is LoadBridgeButtonHandler)
			{
				((LoadBridgeButtonHandler)handler).loadButton = action.transform;
			}
			return panel;
		}
	}
}
