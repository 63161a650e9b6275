// Stand-in of the Unity engine: when scripts get Awake, OnEnable, Start, OnDisable and OnDestroy, and the per-frame messages.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	internal static class Lifecycle
	{
		internal static readonly List<MonoBehaviour> _startQueue = new List<MonoBehaviour>();

		internal static void Activate(GameObject go)
		{
			if (EngineHost._loading) return;
			foreach (Component c in go._components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null) Wake(mb);
			}
			foreach (Transform child in go._transform._children.ToArray())
				if (child._gameObject._activeSelf) Activate(child._gameObject);
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (EngineHost._loading || mb._destroyed || !mb._gameObject.activeInHierarchy) return;
			if (!mb._awoken)
			{
				mb._awoken = true;
				mb.Call("Awake");
			}
			if (mb._enabled && !mb._on && !mb._destroyed && mb._gameObject.activeInHierarchy)
			{
				mb._on = true;
				if (!mb._started) _startQueue.Add(mb);
				mb.Call("OnEnable");
			}
		}

		internal static void Disable(MonoBehaviour mb)
		{
			if (!mb._on) return;
			mb._on = false;
			mb.Call("OnDisable");
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (Component c in go._components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null) continue;
				Coroutine.StopAll(mb);
				Disable(mb);
			}
			foreach (Transform child in go._transform._children.ToArray())
				if (child._gameObject._activeSelf) Deactivate(child._gameObject);
		}

		internal static void Kill(MonoBehaviour mb)
		{
			Disable(mb);
			Coroutine.StopAll(mb);
			if (mb._awoken) mb.Call("OnDestroy");
			EngineHost._behaviours.Remove(mb);
		}

		internal static void RunStarts()
		{
			while (_startQueue.Count > 0)
			{
				MonoBehaviour[] batch = _startQueue.ToArray();
				_startQueue.Clear();
				foreach (MonoBehaviour mb in batch)
				{
					if (mb._destroyed || !mb._on || mb._started) continue;
					mb._started = true;
					IEnumerator routine = mb.Call("Start") as IEnumerator;
					if (routine != null) mb.StartCoroutine(routine);
				}
			}
		}

		internal static void Broadcast(string message)
		{
			foreach (MonoBehaviour mb in EngineHost._behaviours.ToArray())
				if (mb._on && mb._started && !mb._destroyed) mb.Call(message);
		}
	}
}
