using UnityEngine;

[AddComponentMenu("TordeRel/Bridge/GUI/WorldMapButtonHandler")]
public class WorldMapButtonHandler : ButtonHandler {
	private const string _dlc1SplashScene = "Dlc1SplashScreen";

	#region ButtonHandler interface
	public override void OnButtonPressed(Button button) {
		switch(button.name) {
			case "BackButton":
				ScreenController.Instance.GoToStartMenu();
				break;

			case "Dlc1Button":
				ScreenController.Instance.LoadSceneWithLoadingScene(ScreenController.menuLoadingScene, _dlc1SplashScene);
				break;

			default:
				// "Region3Button": that region's screen; a DLC1 region only once DLC1 is bought
				string regionName = button.name.Replace("Button", "");
				int region;
				if (regionName.StartsWith(RegionLoader.regionPrefix) && int.TryParse(regionName.Substring(RegionLoader.regionPrefix.Length), out region)) {
					bool isUnpaid = RegionLoader.IsDlc1WorldRegion(region) && !TordeRel.Dlc1.Instance.IsAcquired();
					ScreenController.Instance.LoadSceneWithLoadingScene(ScreenController.menuLoadingScene, isUnpaid ? _dlc1SplashScene : RegionLoader.GetRegionIdentifier(region));
					break;
				}
				Debug.LogError(name + ":ButtonHandler: Unhandled button press '" + button.name + "'");
				break;
		}
	}

	public override void OnButtonEntered(Button button) {}
	public override void OnButtonExited(Button button) {}
	#endregion
}
