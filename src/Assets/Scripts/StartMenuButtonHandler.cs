using UnityEngine;

[AddComponentMenu("TordeRel/Bridge/GUI/StartMenuButtonHandler")]
public class StartMenuButtonHandler : ButtonHandler {
	#region ButtonHandler interface
	public override void OnButtonPressed(Button button) {
		switch(button.name) {
			case "PlayButton":
				ScreenController.Instance.GoToWorldMap();
				break;

			case "ExitButton":
				ScreenController.Instance.LoadSceneWithLoadingScene(ScreenController.menuLoadingScene, "ExitConfirmation");
				break;

			case "ResetButton":
				ScreenController.Instance.LoadSceneWithLoadingScene(ScreenController.menuLoadingScene, "RestartConfirmation");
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
