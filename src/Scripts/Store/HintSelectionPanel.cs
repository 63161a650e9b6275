using System.Collections.Generic;
using UnityEngine;

namespace TordeRel
{
	/// <summary>
	/// Shows the hint bridge of the current level over the level and lets the player take it as the bridge for credits.
	/// </summary>
	[AddComponentMenu("TordeRel/Bridge/GUI/HintSelectionPanel")]
	public class HintSelectionPanel : ButtonHandler
	{
		[HideInInspector]
		public Transform gui;

		[HideInInspector]
		public List<BoxCollider> disabledColliders;

		[HideInInspector]
		public List<GameObject> disabledGameObjects;

		public int hintCost = 3;
		public tk2dTextMesh costLabel;
		public SpriteButton takeHintButton;

		public GameObject jointPrefab;

		public GameObject woodLinkPrefab;
		public GameObject steelLinkPrefab;
		public GameObject concreteLinkPrefab;
		public GameObject cableLinkPrefab;
		public GameObject trackWoodLinkPrefab;
		public GameObject trackSteelLinkPrefab;

		public GameObject builtWoodLinkPrefab;
		public GameObject builtSteelLinkPrefab;
		public GameObject builtConcreteLinkPrefab;
		public GameObject builtCableLinkPrefab;
		public GameObject builtTrackWoodLinkPrefab;
		public GameObject builtTrackSteelLinkPrefab;

		private HintBridge _hint;
		private Transform _hintRoot;

		void Start()
		{
			costLabel.text = hintCost.ToString();
			costLabel.Commit();

			string path = string.Format("Hints/Region{0}Level{1}", RegionLoader.Instance.currentRegion, LevelLoader.Instance.currentLevel);
			TextAsset hintAsset = Resources.Load<TextAsset>(path);
			if (hintAsset != null) {
				_hintRoot = new GameObject("HintBridge").transform;
				_hint = new HintBridge(hintAsset.bytes, _hintRoot);
				BridgeController.Instance.BridgeChanged += _ShowHint;
				_ShowHint();

				var plane = FindObjectOfType(typeof(ConstructionPlane)) as ConstructionPlane;
				if (plane) {
					plane.SetGrid(_hint.GetRequiredGridSize());
				}
			} else {
				Debug.LogWarning("There is no hint bridge: " + path);
			}

			_UpdateTakeHintButton();
		}

		void Update()
		{
			_UpdateTakeHintButton();
		}

		private bool _CanTakeHint()
		{
			return _hint != null && PlayerProfile.Instance.ingameCredits >= hintCost;
		}

		private void _UpdateTakeHintButton()
		{
			bool canTake = _CanTakeHint();
			if (takeHintButton.isEnabled != canTake) {
				takeHintButton.isEnabled = canTake;
			}
		}

		private void _ShowHint()
		{
			var linkPrefabs = new HintBridge.LinkPrefabs {
				woodLinkPrefab = woodLinkPrefab, steelLinkPrefab = steelLinkPrefab,
				concreteLinkPrefab = concreteLinkPrefab, cableLinkPrefab = cableLinkPrefab,
				trackWoodLinkPrefab = trackWoodLinkPrefab, trackSteelLinkPrefab = trackSteelLinkPrefab
			};
			var builtLinkPrefabs = new HintBridge.LinkPrefabs {
				woodLinkPrefab = builtWoodLinkPrefab, steelLinkPrefab = builtSteelLinkPrefab,
				concreteLinkPrefab = builtConcreteLinkPrefab, cableLinkPrefab = builtCableLinkPrefab,
				trackWoodLinkPrefab = builtTrackWoodLinkPrefab, trackSteelLinkPrefab = builtTrackSteelLinkPrefab
			};

			_hint.Hide();
			_hint.Show(linkPrefabs, builtLinkPrefabs, jointPrefab, BridgeController.CoordWorld);
		}

		private void _TakeHint()
		{
			if (!_CanTakeHint()) {
				return;
			}

			PlayerProfile.AddIngameCredits(-hintCost);

			var parameters = new Dictionary<string, string>();
			parameters.Add("level", string.Format("R{0}L{1}", RegionLoader.Instance.currentRegion, LevelLoader.Instance.currentLevel));
			Flurry.LogEvent("HintTaken", parameters);

			HintBridge hint = _hint;
			Close();
			BridgeController.Instance.LoadBridge(hint);
		}

		internal void Close()
		{
			if (_hint != null) {
				BridgeController.Instance.BridgeChanged -= _ShowHint;
				_hint.Hide();
				_hint = null;
			}
			if (_hintRoot) {
				Destroy(_hintRoot.gameObject);
			}

			FreeIngameInputLocks();
			Destroy(gameObject);
		}

		public void FreeIngameInputLocks()
		{
			Ingame ingame = gui.GetComponent<Ingame>();
			if (ingame != null) {
				ingame.enabled = true;
			}

			if (disabledColliders != null) {
				foreach (BoxCollider col in disabledColliders) {
					if (col != null) {
						col.enabled = true;
					}
				}
				disabledColliders = null;
			}
			if (disabledGameObjects != null) {
				foreach (GameObject goBlock in disabledGameObjects) {
					if (goBlock != null) {
						goBlock.SetActive(true);
					}
				}
				disabledGameObjects = null;
			}
		}

		internal static void PurchaseSmallCreditsPackageWithDialog()
		{
			Flurry.LogEvent("BuySmallCreditsPackage");
			BridgeConstructorInAppStore.CastedInstance().PurchaseWithDialog(InAppStoreManager.Product.Dlc1SmallCreditsPackage.ToString());
		}

		internal static void PurchaseLargeCreditsPackageWithDialog()
		{
			Flurry.LogEvent("BuyLargeCreditsPackage");
			BridgeConstructorInAppStore.CastedInstance().PurchaseWithDialog(InAppStoreManager.Product.Dlc1LargeCreditsPackage.ToString());
		}

		#region ButtonHandler interface
		public override void OnButtonPressed(Button button)
		{
			switch (button.name) {
			case "TakeHintButton":
				_TakeHint();
				break;
			case "ReturnButton":
				Close();
				break;
			default:
				Debug.LogError(name + ":ButtonHandler: Unhandled button press '" + button.name + "'");
				break;
			}
		}

		public override void OnButtonEntered(Button button) {}
		public override void OnButtonExited(Button button) {}
		#endregion
	}
}
