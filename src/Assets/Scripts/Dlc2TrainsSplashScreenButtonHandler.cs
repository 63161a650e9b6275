using UnityEngine;

[AddComponentMenu("TordeRel/Bridge/GUI/Dlc2TrainsSplashScreenButtonHandler")]
public class Dlc2TrainsSplashScreenButtonHandler : ButtonHandler {
	#region ButtonHandler interface
	public override void OnButtonPressed(Button button) {
		switch(button.name) {
			case "BackButton":
				// the region screen that opened this splash
				RegionLoader.Instance.LoadCurrentRegion();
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
