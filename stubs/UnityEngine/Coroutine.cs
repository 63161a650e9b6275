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
		readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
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
			c._stack.Push(routine);
			_running.Add(c);
			c.Step();
			return c;
		}

		// Runs the routine (and the routines it yields) up to its next wait.
		void Step()
		{
			while (!_finished)
			{
				if (_stack.Count == 0) { Stop(); break; }
				IEnumerator top = _stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					Stop();
					break;
				}
				if (_finished) return;
				if (!more) { _stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator) { _stack.Push((IEnumerator)y); continue; }
				_frame = Time.frameCount;
				Coroutine child = y as Coroutine;
				if (child != null && !child._finished) { _wait = Child; child._waiters.Add(this); }
				else if (y is WaitForSeconds) { _wait = Seconds; _until = Time._time + ((WaitForSeconds)y)._seconds; }
				else if (y is WaitForFixedUpdate) _wait = FixedUpdate;
				else if (y is WaitForEndOfFrame) _wait = EndOfFrame;
				else _wait = NextFrame;
				return;
			}
			foreach (Coroutine w in _waiters)
				if (!w._finished) w.Step();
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
