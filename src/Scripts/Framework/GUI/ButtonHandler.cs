using UnityEngine;

public abstract class ButtonHandler : MonoBehaviour
{
	public abstract void OnButtonPressed(Button button);
	public abstract void OnButtonEntered(Button button);
	public abstract void OnButtonExited(Button button);
}
