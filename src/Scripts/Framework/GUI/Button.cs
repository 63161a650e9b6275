using System;
using UnityEngine;

public abstract class Button : PointableWidget
{
	public bool isToggleButton;

	private bool _isEnabled = true;
	private bool _isToggledOn;

	public bool isEnabled
	{
		get { return _isEnabled; }
		set
		{
			_isEnabled = value;
			_UpdateVisualFeedback();
		}
	}

	public static void SortButtonsAlphabetically(Button[] buttons)
	{
		Array.Sort(buttons, (a, b) => string.CompareOrdinal(a.name, b.name));
	}

	public void SetToggledOn(bool isToggledOn)
	{
		_isToggledOn = isToggledOn;
		_UpdateVisualFeedback();
	}

	public bool IsToggledOn()
	{
		return _isToggledOn;
	}

	protected abstract void SetVisualFeedback(Feedback feedback);

	protected virtual void Start()
	{
		_UpdateVisualFeedback();
	}

	protected void _UpdateVisualFeedback()
	{
		if (!_isEnabled)
		{
			SetVisualFeedback(Feedback.Disabled);
		}
		else if (_isToggledOn || (isPointerDown && isPointerOver))
		{
			SetVisualFeedback(Feedback.Down);
		}
		else
		{
			SetVisualFeedback(Feedback.Up);
		}
	}

	protected override void OnPointerEnter()
	{
		_UpdateVisualFeedback();
		if (!_isEnabled) return;
		ButtonHandler handler = ObsoleteGameObjectHelper.FindFirstInAncestors<ButtonHandler>(gameObject);
		if (handler != null) handler.OnButtonEntered(this);
	}

	protected override void OnPointerExit()
	{
		_UpdateVisualFeedback();
		if (!_isEnabled) return;
		ButtonHandler handler = ObsoleteGameObjectHelper.FindFirstInAncestors<ButtonHandler>(gameObject);
		if (handler != null) handler.OnButtonExited(this);
	}

	protected override void OnPointerUpInside()
	{
		if (!_isEnabled) return;
		bool isGroupMember = false;
		foreach (ToggleButtonGroupHandler group in FindObjectsOfType<ToggleButtonGroupHandler>())
		{
			int index = group.buttons != null ? Array.IndexOf(group.buttons, this) : -1;
			if (index >= 0)
			{
				group.SetSingleButtonToggledOn(index);
				isGroupMember = true;
			}
		}
		if (!isGroupMember && isToggleButton)
		{
			SetToggledOn(!_isToggledOn);
		}
		ButtonHandler handler = ObsoleteGameObjectHelper.FindFirstInAncestors<ButtonHandler>(gameObject);
		if (handler != null)
		{
			handler.OnButtonPressed(this);
		}
		else
		{
			Debug.LogWarning(name + ": no ButtonHandler above this button");
		}
	}
}
