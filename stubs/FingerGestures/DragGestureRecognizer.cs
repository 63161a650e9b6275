// Stand-in for FingerGestures' DragGestureRecognizer: a one-finger drag recognised each frame from the touches of
// UnityEngine.Input. It begins once the finger has moved more than a few pixels from where it went down (a finger held
// still is no drag yet), then moves with the finger and ends when the finger lifts or a second finger touches.
using UnityEngine;

namespace OldFingerGestures
{
	public class DragGestureRecognizer : MonoBehaviour
	{
		public delegate void EventDelegate(DragGestureRecognizer source);

		public event EventDelegate OnDragBegin;
		public event EventDelegate OnDragMove;
		public event EventDelegate OnDragEnd;

		private const float moveTolerance = 5f;

		private bool _tracking;
		private bool _dragging;
		private int _fingerId;

		public Vector2 StartPosition { get; private set; }
		public Vector2 Position { get; private set; }
		public Vector2 MoveDelta { get; private set; }

		private void Update()
		{
			if (!_tracking)
			{
				if (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began)
				{
					Touch touch = Input.GetTouch(0);
					_tracking = true;
					_fingerId = touch.fingerId;
					StartPosition = Position = touch.position;
					MoveDelta = Vector2.zero;
				}
				return;
			}

			bool found = false;
			Touch finger = default(Touch);
			for (int i = 0; i < Input.touchCount; i++)
			{
				if (Input.GetTouch(i).fingerId == _fingerId)
				{
					finger = Input.GetTouch(i);
					found = true;
				}
			}
			bool lifted = !found || finger.phase == TouchPhase.Ended || Input.touchCount != 1;

			if (!_dragging)
			{
				if (lifted)
				{
					_tracking = false;
				}
				else if ((finger.position - StartPosition).magnitude > moveTolerance)
				{
					_dragging = true;
					if (OnDragBegin != null) OnDragBegin(this);
					_Move(finger.position);
				}
				return;
			}

			if (found && finger.position != Position)
			{
				_Move(finger.position);
			}
			if (lifted)
			{
				_tracking = false;
				_dragging = false;
				MoveDelta = Vector2.zero;
				if (OnDragEnd != null) OnDragEnd(this);
			}
		}

		private void _Move(Vector2 position)
		{
			MoveDelta = position - Position;
			Position = position;
			if (OnDragMove != null) OnDragMove(this);
		}
	}
}
