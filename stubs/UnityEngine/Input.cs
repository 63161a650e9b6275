// Stand-in of the Unity engine: Input (fingers and keys set by the host; the mouse is simulated from finger 0; there are no axes or buttons).
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static Vector2[] _fingersNext = new Vector2[0];
		static Vector2[] _fingers = new Vector2[0];
		static Touch[] _touches = new Touch[0];
		static readonly HashSet<KeyCode> _keysNext = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> _keys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> _keysBefore = new HashSet<KeyCode>();
		static Vector3 _mousePosition;

		public static void SetFingers(params Vector2[] positions) { _fingersNext = (Vector2[])positions.Clone(); }

		public static void SetKey(KeyCode key, bool down)
		{
			if (down) _keysNext.Add(key);
			else _keysNext.Remove(key);
		}

		internal static void BeginFrame()
		{
			List<Touch> touches = new List<Touch>();
			for (int i = 0; i < _fingersNext.Length || i < _fingers.Length; i++)
			{
				Touch t = new Touch();
				t.fingerId = i;
				t.deltaTime = Time.unscaledDeltaTime;
				if (i >= _fingersNext.Length)
				{
					t.position = _fingers[i];
					t.phase = TouchPhase.Ended;
				}
				else
				{
					t.position = _fingersNext[i];
					bool known = i < _fingers.Length;
					t.deltaPosition = known ? _fingersNext[i] - _fingers[i] : Vector2.zero;
					t.phase = !known ? TouchPhase.Began : t.deltaPosition != Vector2.zero ? TouchPhase.Moved : TouchPhase.Stationary;
				}
				touches.Add(t);
			}
			_touches = touches.ToArray();
			_fingers = _fingersNext;
			if (_touches.Length > 0) _mousePosition = _touches[0].position;
			_keysBefore.Clear();
			_keysBefore.UnionWith(_keys);
			_keys.Clear();
			_keys.UnionWith(_keysNext);
		}

		internal static void Reset()
		{
			_fingersNext = _fingers = new Vector2[0];
			_touches = new Touch[0];
			_keysNext.Clear();
			_keys.Clear();
			_keysBefore.Clear();
			_mousePosition = Vector3.zero;
		}

		public static int touchCount { get { return _touches.Length; } }
		public static Touch[] touches { get { return (Touch[])_touches.Clone(); } }
		public static Touch GetTouch(int index) { return _touches[index]; }

		public static bool mousePresent { get { return false; } }
		public static Vector3 mousePosition { get { return _mousePosition; } }

		public static bool GetMouseButton(int button) { return button == 0 && _fingers.Length > 0; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && _touches.Length > 0 && _touches[0].phase == TouchPhase.Began; }

		public static bool GetKey(KeyCode key) { return _keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return _keys.Contains(key) && !_keysBefore.Contains(key); }

		public static float GetAxis(string axisName) { return 0f; }
		public static bool GetButtonDown(string buttonName) { return false; }
	}
}
