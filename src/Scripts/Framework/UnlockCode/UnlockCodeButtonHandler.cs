using UnityEngine;
using UnityEngine.SceneManagement;

namespace TordeRel.UnlockCode
{
	// The unlock-code screen: it takes no code here and unlocks nothing; its exit returns to the screen that opened it.
	public class UnlockCodeButtonHandler : ButtonHandler
	{
		public override void OnButtonPressed(Button button)
		{
			switch (button.name)
			{
				case "ExitButton":
					SceneManager.LoadScene(ServiceCodeHandling.sceneToLoadOnExit);
					break;

				default:
					Debug.LogError(name + ":ButtonHandler: Unhandled button press '" + button.name + "'");
					break;
			}
		}

		public override void OnButtonEntered(Button button) {}
		public override void OnButtonExited(Button button) {}
	}
}
