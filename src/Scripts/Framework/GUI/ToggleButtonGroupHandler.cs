using UnityEngine;

public class ToggleButtonGroupHandler : MonoBehaviour
{
	public Button[] buttons;

	void Awake()
	{
		if (buttons == null || buttons.Length == 0)
		{
			buttons = GetComponentsInChildren<Button>(true);
		}
	}

	public void SetSingleButtonToggledOn(int index)
	{
		for (int i = 0; i < buttons.Length; ++i)
		{
			buttons[i].SetToggledOn(i == index);
		}
	}

	public void SetSingleButtonToggledOn(string buttonName)
	{
		foreach (Button button in buttons)
		{
			button.SetToggledOn(button.name == buttonName);
		}
	}
}
