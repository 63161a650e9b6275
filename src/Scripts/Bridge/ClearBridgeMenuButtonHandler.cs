using UnityEngine;

public class ClearBridgeMenuButtonHandler : ButtonHandler
{
	public EditMapButtonHandler editMapButtonHandler;

	public override void OnButtonPressed(Button button)
	{
		switch (button.name)
		{
		case "YesButton":
			SingletonMonoBehaviour<Ingame>.Instance.ResetEdit();
			_Close();
			break;
		case "NoButton":
			_Close();
			break;
		default:
			Debug.LogError(name + ":ButtonHandler: Unhandled button press '" + button.name + "'");
			break;
		}
	}

	private void _Close()
	{
		editMapButtonHandler.FreeIngameInputLocks();
		Destroy(gameObject);
	}

	public override void OnButtonEntered(Button button)
	{
	}

	public override void OnButtonExited(Button button)
	{
	}
}
