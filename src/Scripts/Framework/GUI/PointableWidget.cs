using UnityEngine;

public class PointableWidget : Widget
{
	private Camera _guiCamera;
	private int _pointerId;
	private bool _isPointerDown;
	private bool _isPointerOver;

	public Camera guiCamera
	{
		get
		{
			if (_guiCamera == null || !_guiCamera.enabled)
			{
				_guiCamera = _FindCameraForLayer(gameObject.layer) ?? _guiCamera;
			}
			return _guiCamera;
		}
		set { _guiCamera = value; }
	}

	public static bool isMouse()
	{
		return Input.mousePresent && Input.touchCount == 0;
	}

	protected virtual void OnDisable()
	{
		if (_isPointerDown)
		{
			_ReleasePointer();
		}
	}

	protected virtual void Update()
	{
		bool isTrackedPointerPresent = false;
		for (int i = 0; i < Input.touchCount; ++i)
		{
			Touch touch = Input.GetTouch(i);
			_HandlePointer(touch.fingerId, touch.position, touch.phase);
			if (touch.fingerId == _pointerId)
			{
				isTrackedPointerPresent = true;
			}
		}
		if (_isPointerDown && !isTrackedPointerPresent)
		{
			_ReleasePointer();
		}
	}

	private void _HandlePointer(int id, Vector2 position, TouchPhase phase)
	{
		if (phase == TouchPhase.Began)
		{
			if (!_isPointerDown && _IsOver(position))
			{
				_isPointerDown = true;
				_pointerId = id;
				_SetPointerOver(true);
			}
			return;
		}
		if (!_isPointerDown || id != _pointerId)
		{
			return;
		}
		if (phase == TouchPhase.Canceled)
		{
			_ReleasePointer();
			return;
		}
		bool isOver = _IsOver(position);
		if (phase == TouchPhase.Ended)
		{
			_ReleasePointer();
			if (isOver)
			{
				OnPointerUpInside();
			}
			return;
		}
		_SetPointerOver(isOver);
	}

	private void _ReleasePointer()
	{
		_isPointerDown = false;
		_SetPointerOver(false);
	}

	private void _SetPointerOver(bool isOver)
	{
		if (_isPointerOver == isOver) return;
		_isPointerOver = isOver;
		if (isOver) OnPointerEnter(); else OnPointerExit();
	}

	private bool _IsOver(Vector2 screenPosition)
	{
		Collider ownCollider = GetComponent<Collider>();
		Camera cam = guiCamera;
		if (ownCollider == null || !ownCollider.enabled || cam == null) return false;
		RaycastHit hit;
		return ownCollider.Raycast(cam.ScreenPointToRay(screenPosition), out hit, float.MaxValue);
	}

	private static Camera _FindCameraForLayer(int layer)
	{
		foreach (Camera cam in Camera.allCameras)
		{
			if (cam.enabled && (cam.cullingMask & (1 << layer)) != 0)
			{
				return cam;
			}
		}
		return null;
	}

	protected bool isPointerDown
	{
		get { return _isPointerDown; }
	}

	protected bool isPointerOver
	{
		get { return _isPointerOver; }
	}

	protected virtual void OnPointerEnter() {}
	protected virtual void OnPointerExit() {}
	protected virtual void OnPointerUpInside() {}
}
