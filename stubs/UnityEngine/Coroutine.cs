// Stand-in of the Unity engine: Coroutine (and the scheduler that resumes coroutines at their yield points).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal const int NextFrame = 0, Seconds = 1, FixedUpdate = 2, EndOfFrame = 3, Child = 4;

		static readonly List<Coroutine> _running = new List<Coroutine>();

		MonoBehaviour _owner;
		IEnumerator _routine;
		readonly List<Coroutine> _waiters = new List<Coroutine>();
		int _wait;
		int _frame;
		double _until;
		bool _finished;

		Coroutine() { }

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine();
			c._owner = owner;
			c._routine = routine;
			_running.Add(c);
			c.Step();
			return c;
		}

		// Runs the routine up to its next wait; when it ends, the coroutines waiting for it go on.
		void Step()
		{
			bool more;
			try
			{
				more = _routine.MoveNext();
				if (_finished) return;
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				more = false;
			}
			if (!more)
			{
				Stop();
				foreach (Coroutine w in _waiters)
					if (!w._finished) w.Step();
				return;
			}
			object y = _routine.Current;
			_frame = Time.frameCount;
			Coroutine child = y as Coroutine;
			if (child != null && !child._finished) { _wait = Child; child._waiters.Add(this); }
			else if (y is WaitForSeconds) { _wait = Seconds; _until = Time._time + ((WaitForSeconds)y)._seconds; }
			else if (y is WaitForFixedUpdate) _wait = FixedUpdate;
			else if (y is WaitForEndOfFrame) _wait = EndOfFrame;
			else _wait = NextFrame;
		}

		void Stop()
		{
			_finished = true;
			_running.Remove(this);
		}

		internal static void Resume(int wait)
		{
			foreach (Coroutine c in _running.ToArray())
			{
				if (c._finished || c._wait != wait) continue;
				if ((wait == NextFrame || wait == Seconds) && c._frame >= Time.frameCount) continue;
				if (wait == Seconds && Time._time < c._until) continue;
				c.Step();
			}
		}

		internal static void StopAll(MonoBehaviour owner)
		{
			foreach (Coroutine c in _running.ToArray())
				if (ReferenceEquals(c._owner, owner)) c.Stop();
		}

		internal static void Clear() { _running.Clear(); }
	}
}
