// Stand-in for the FingerGestures input library (old API): finger down, two-finger drag and pinch, recognised each frame
// from the touches of UnityEngine.Input (positions in pixels, origin bottom left).
using UnityEngine;

namespace OldFingerGestures
{
	public class FingerGestures : MonoBehaviour
	{
		public delegate void FingerDownEventHandler(int fingerIndex, Vector2 fingerPos);
		public delegate void TwoFingerDragEventHandler(Vector2 position, Vector2 delta);
		public delegate void PinchEventHandler(Vector2 finger0Position, Vector2 finger1Position, float delta);

		public static event FingerDownEventHandler OnFingerDown;
		public static event TwoFingerDragEventHandler OnTwoFingerDragMove;
		public static event PinchEventHandler OnPinchMove;

		private static FingerGestures _instance;

		public static FingerGestures Instance
		{
			get { return _instance; }
		}

		protected void Awake()
		{
			_instance = this;
		}

		protected void OnDestroy()
		{
			if (_instance == this) _instance = null;
		}

		protected void Update()
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Began && OnFingerDown != null)
				{
					OnFingerDown(touch.fingerId, touch.position);
				}
			}

			if (Input.touchCount != 2) return;
			Touch a = Input.GetTouch(0);
			Touch b = Input.GetTouch(1);
			if (a.phase == TouchPhase.Ended || b.phase == TouchPhase.Ended) return;
			if (a.phase != TouchPhase.Moved && b.phase != TouchPhase.Moved) return;

			float distance = Vector2.Distance(a.position, b.position);
			float previousDistance = Vector2.Distance(a.position - a.deltaPosition, b.position - b.deltaPosition);
			if (distance != previousDistance && OnPinchMove != null)
			{
				OnPinchMove(a.position, b.position, distance - previousDistance);
			}
			if (Vector2.Dot(a.deltaPosition, b.deltaPosition) > 0 && OnTwoFingerDragMove != null)
			{
				OnTwoFingerDragMove((a.position + b.position) * 0.5f, (a.deltaPosition + b.deltaPosition) * 0.5f);
			}
		}
	}
}
