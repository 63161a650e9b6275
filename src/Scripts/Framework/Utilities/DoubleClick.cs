using UnityEngine;

public class DoubleClick
{
	private const float _maxInterval = 0.5f;

	private float _lastClickTime = float.NegativeInfinity;

	public void Reset()
	{
		_lastClickTime = float.NegativeInfinity;
	}

	public bool ClickWithRealtimeSinceStartup()
	{
		float now = Time.realtimeSinceStartup;
		bool isDoubleClick = now - _lastClickTime <= _maxInterval;
		_lastClickTime = isDoubleClick ? float.NegativeInfinity : now;
		return isDoubleClick;
	}
}
