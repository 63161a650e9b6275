using System;
using TordeRel;
using UnityEngine;
using static Host.Builder;

namespace Host
{
	// The level scene "Region{r}Level{l}": one plain layout for every level, its span and materials from the level
	// info table (plane/grid coordinates; the world is BridgeController.CoordWorld of them).
	public static class Level
	{
		static readonly string[] _links = { "Wood", "Wood_noStrutting", "Steel", "Steel_noStrutting", "Cable", "Wood_Track", "Steel_Track" };

		public static Vector3 W(float x, float y)
		{
			return BridgeController.CoordWorld(new Vector2(x, y));
		}

		public static void Build(int region, int level)
		{
			LevelLoader loader = SingletonMonoBehaviour<LevelLoader>.Instance;
			// the grounded anchors of the near and far bank, x of (left, 0) and (right, 0), from the level's length in the
			// level info table (m = 2 plane units)
			string[] info = new TabDelimitedTableReader(loader.levelInfoTable.text).GetRow(RegionLoader.GetGlobalLevelIndex(region, level));
			float span = float.Parse(info[loader.levelInfoTableLengthColumn]) / 2f;
			float left = -Mathf.Floor(span / 2f);
			float right = left + span;

			GameObject main = Go("Main Camera", null, W((left + right) / 2f, 3f) + new Vector3(0f, 0f, 50f), typeof(Camera));
			main.tag = "MainCamera";
			main.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
			main.GetComponent<Camera>().cullingMask = ~(1 << GuiLayer);
			GameObject sky = Go("SkyCamera", null, main.transform.position, typeof(Camera));
			sky.tag = "SkyCamera";
			sky.transform.rotation = main.transform.rotation;
			sky.GetComponent<Camera>().cullingMask = 0;
			sky.GetComponent<Camera>().depth = -1f;

			Block("LeftBank", left - 8f, -6f, 16f, 12f, false).tag = "DisallowBuilding";
			Block("RightBank", right + 15f, -6f, 30f, 12f, false).tag = "DisallowBuilding";
			Anchor(left, 0f, TrackBuildType.Right);
			Anchor(right, 0f, TrackBuildType.Left);
			GameObject flower = Anchor(left, -2f, TrackBuildType.None);
			Anchor(right, -2f, TrackBuildType.None);
			if (region == 9 && level == 2)
			{
				Add<FlowerJoint>(flower);
			}
			if (loader.IsConcreteAvailable(region, level))
			{
				Anchor(Mathf.Round((left + right) / 2f), -6f, TrackBuildType.None).GetComponent<BridgeJoint>().ConcreteBase = true;
			}
			Go("Vehicle Start Position", null, W(left - 4f, 0.75f), typeof(MeshRenderer));
			Add<Checkpoint>(Block("Checkpoint", right + 4f, 1.5f, 1f, 3f, true));
			if (level >= 2)
			{
				Add<Checkpoint>(Block("Checkpoint", (left + right) / 2f, 1.5f, 1f, 3f, true));
			}
			GameObject plane = Block("ConstructionPlane", (left + right) / 2f, 2f, right - left + 8f, 20f, true);
			plane.GetComponent<BoxCollider>().size = new Vector3(plane.GetComponent<BoxCollider>().size.x, 40f, 0.1f);
			Add<ConstructionPlane>(plane);
			plane.tag = "HideInSimulation";
			Go("CursorOnPlane", null, Vector3.zero);
			Go("LevelTop", null, W(0f, 14f), typeof(MeshRenderer));
			Go("LevelBottom", null, W(0f, -10f), typeof(MeshRenderer));
			GameObject water = Go("Water", null, Vector3.zero);
			water.tag = "Water";
			Go("Tile", water.transform, W(0f, -7f));
			Go("tutorial_build", Go("Entities", null, Vector3.zero).transform, W(left + 2f, 1f));

			GameObject controller = Go("GameController", null, new Vector3(1000f, 0f, 0f),
				typeof(BridgeController), typeof(GameInputController), typeof(LevelController), typeof(JointMover));
			Bridge(controller.GetComponent<BridgeController>(), region, level);
			LevelController levelController = controller.GetComponent<LevelController>();
			int budget = Mathf.RoundToInt(500f * (right - left));
			Set(levelController, "MoneyTotalAvailable", budget);
			Set(levelController, "MoneyTotalAvailableForJuggernaut", budget * 3 / 2);
			levelController.isWoodAvailable = loader.IsWoodAvailable(region, level);
			levelController.isSteelAvailable = loader.IsSteelAvailable(region, level);
			levelController.isConcreteAvailable = loader.IsConcreteAvailable(region, level);
			levelController.isCableAvailable = loader.IsCableAvailable(region, level);
			levelController.isCrazyLevel = region == 4 && level == 7;
		}

		// a box at plane (x, y) of plane size w x h, 6 world units deep
		static GameObject Block(string name, float x, float y, float w, float h, bool trigger)
		{
			GameObject go = Go(name, null, W(x, y), typeof(MeshRenderer), typeof(BoxCollider));
			BoxCollider box = go.GetComponent<BoxCollider>();
			box.size = new Vector3(2f * w, 2f * h, 6f);
			box.isTrigger = trigger;
			return go;
		}

		static GameObject Anchor(float x, float y, TrackBuildType track)
		{
			GameObject go = Joint(Go("Anchor", null, W(x, y)));
			BridgeJoint joint = go.GetComponent<BridgeJoint>();
			joint.Grounded = true;
			joint.TrackBuildType = track;
			return go;
		}

		static GameObject Joint(GameObject go)
		{
			Add<MeshRenderer>(go);
			SphereCollider sphere = Add<SphereCollider>(go);
			sphere.radius = 0.5f;
			sphere.isTrigger = true;
			Rigidbody body = Add<Rigidbody>(go);
			body.isKinematic = true;
			body.useGravity = false;
			Add<BridgeJoint>(go);
			return go;
		}

		// a link or concrete part: geometry along local -x from 0 to -1, stretched by the link to its length
		static GameObject LinkPart(string name, bool solid, float depth, params Type[] components)
		{
			GameObject go = Prefab(name, Vector3.zero, typeof(MeshFilter), typeof(MeshRenderer), typeof(BoxCollider));
			go.GetComponent<MeshFilter>().mesh.vertices = new[] { new Vector3(-1f, -0.15f, 0f), new Vector3(0f, -0.15f, 0f), new Vector3(0f, 0.15f, 0f), new Vector3(-1f, 0.15f, 0f) };
			BoxCollider box = go.GetComponent<BoxCollider>();
			box.center = new Vector3(-0.5f, 0f, 0f);
			box.size = new Vector3(1f, 0.3f, depth);
			box.isTrigger = !solid;
			foreach (Type type in components) Add(go, type);
			return go;
		}

		static GameObject Vehicle(string name, float length, float height, float speed)
		{
			GameObject body = Prefab(name, Vector3.zero, typeof(BoxCollider), typeof(Rigidbody), typeof(Vehicle), typeof(Explosion));
			body.GetComponent<BoxCollider>().size = new Vector3(length, height, 1.5f);
			body.GetComponent<Rigidbody>().useGravity = false;
			body.GetComponent<Vehicle>().Speed = speed;
			for (int i = 0; i < 2; ++i)
			{
				GameObject wheel = Go("Wheel" + i, body.transform, new Vector3((i - 0.5f) * 0.7f * length, -height / 2f, 0f),
					typeof(SphereCollider), typeof(Rigidbody), typeof(VehicleWheel), typeof(HingeJoint));
				wheel.GetComponent<SphereCollider>().radius = 0.4f;
				wheel.GetComponent<Rigidbody>().useGravity = false;
				wheel.GetComponent<Rigidbody>().mass = 0.25f;
				wheel.GetComponent<HingeJoint>().connectedBody = body.GetComponent<Rigidbody>();
				wheel.GetComponent<HingeJoint>().axis = Vector3.forward;
			}
			return body;
		}

		static VehicleSpecs Specs(GameObject prefab, float mass, int runCount, float offset)
		{
			return new VehicleSpecs {
				Prefab = prefab, Mass = mass, runCount = runCount, offsetBetweenVehicles = offset,
				startingSound = prefab.name + "Starting", runningSound = prefab.name + "Running",
				reachedGoalSound = prefab.name + "ReachedGoal", explodedSound = prefab.name + "Exploded"
			};
		}

		static void Bridge(BridgeController bridge, int region, int level)
		{
			bridge.BridgeJointPrefab = Joint(Prefab("Joint", Vector3.zero));
			// trucks break a plain wood deck of 4-unit links (cars cross it), a wood truss carries the juggernaut
			bridge.Wood_BreakForce = 300f;
			foreach (string link in _links)
			{
				GameObject prefab = LinkPart(link, link.EndsWith("_Track"), link.EndsWith("_Track") ? 3f : 0.5f, typeof(BridgeLink));
				Set(bridge, "BridgeLinkPrefab_" + link, prefab);
				Set(bridge, "BridgeLinkPrefab_LQ_" + link, prefab);
			}
			bridge.BridgeLinkPrefab_Concrete_Parent_Dummy = Prefab("Concrete", Vector3.zero, typeof(BridgeLink));
			bridge.BridgeLinkPrefab_Concrete_Lower = LinkPart("Concrete_Lower", false, 3f);
			bridge.BridgeLinkPrefab_Concrete_Tunnel = LinkPart("Concrete_Tunnel", false, 3f);
			bridge.BridgeLinkPrefab_Concrete_Upper = LinkPart("Concrete_Upper", false, 3f);
			VehicleSpecs[] vehicles = {
				Specs(Vehicle("Car", 2.4f, 0.8f, 3f), 40f, 2, 3f),
				Specs(Vehicle("Truck", 3.6f, 1.2f, 2.5f), 150f, 2, 4f),
				Specs(Vehicle("Juggernaut", 4.8f, 1.6f, 2f), 400f, 1, 5f)
			};
			bridge.Vehicles = bridge.winterworldVehicles = bridge.easterworldVehicles = bridge.dlc2TrainsVehicles = bridge.halloweenworldVehicles = vehicles;
			foreach (string field in new[] { "checkpointVisualizationPrefab", "easterworldCheckpointVisualizationPrefab", "halloweenworldCheckpointVisualizationPrefab",
				"finalCheckpointVisualizationPrefab", "checkpointReachedEffectPrefab", "checkpointPassedEffectPrefab" })
			{
				Set(bridge, field, Prefab(field, Vector3.zero));
			}
			GameObject popup = GuiPrefab("AchievementPopup");
			Label("Text_AchievementTitle", popup.transform, 0f, 3f);
			Label("Text_AchievementSubtitle", popup.transform, 0f, 2.6f);
			bridge.achievementPopupGUIPrefab = popup;
			bridge.guiPrefab = IngameGui.Build(region, level);
		}
	}
}
