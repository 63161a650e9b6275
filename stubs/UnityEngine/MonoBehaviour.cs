// Stand-in of the Unity engine: MonoBehaviour (messages are found by reflection, see Lifecycle).
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool _awoken;
		[NonSerialized] internal bool _on;
		[NonSerialized] internal bool _started;

		internal object Call(string message)
		{
			MethodInfo m = MessageCache.Find(GetType(), message, 0);
			return m == null ? null : Invoke(m, null);
		}

		// Calls a message method that takes the argument or no argument; false when there is none.
		internal bool Send(string message, object value)
		{
			MethodInfo m = MessageCache.Find(GetType(), message, -1);
			if (m == null) return false;
			Invoke(m, m.GetParameters().Length == 1 ? new object[] { value } : null);
			return true;
		}

		object Invoke(MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(this, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (_gameObject.activeInHierarchy) return Coroutine.Start(this, routine);
			Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
			return null;
		}

		public void StopAllCoroutines() { Coroutine.StopAll(this); }

		// Nothing here is started with Invoke, so there is never an Invoke to cancel.
		public void CancelInvoke() { }
	}
}
