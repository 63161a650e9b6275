// Stand-in of the Unity engine: Object (life and death of engine objects).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int _nextId;
		internal static readonly List<Object> _pendingDestroy = new List<Object>();

		readonly int _instanceId = --_nextId;
		internal bool _destroyed;
		string _name = "";

		public string name
		{
			get
			{
				Component c = this as Component;
				return c != null && c._gameObject != null ? c._gameObject.name : _name;
			}
			set
			{
				Component c = this as Component;
				if (c != null && c._gameObject != null) c._gameObject.name = value;
				else _name = value ?? "";
			}
		}

		public int GetInstanceID() { return _instanceId; }

		public override int GetHashCode() { return _instanceId; }

		public override bool Equals(object other) { return (other == null || other is Object) && Compare(this, other as Object); }

		static bool Compare(Object a, Object b)
		{
			bool an = (object)a == null || a._destroyed, bn = (object)b == null || b._destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator ==(Object x, Object y) { return Compare(x, y); }
		public static bool operator !=(Object x, Object y) { return !Compare(x, y); }
		public static implicit operator bool(Object exists) { return (object)exists != null && !exists._destroyed; }

		#region Instantiate

		public static Object Instantiate(Object original) { return Instantiator.Clone(original, null, null); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Instantiator.Clone(original, position, rotation);
		}

		#endregion

		#region Destroy

		public static void Destroy(Object obj)
		{
			if (obj) _pendingDestroy.Add(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (!obj) return;
			GameObject go = obj as GameObject;
			if (go != null) go.DestroyNow();
			else if (obj is Component) ((Component)obj).DestroyNow();
			else obj._destroyed = true;
		}

		internal static void ProcessPendingDestroys()
		{
			Object[] pending = _pendingDestroy.ToArray();
			_pendingDestroy.Clear();
			foreach (Object o in pending) DestroyImmediate(o);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component) go = ((Component)target).gameObject;
			if (go != null) go.transform.root.gameObject._dontDestroyOnLoad = true;
		}

		#endregion

		#region Find

		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in EngineHost._gameObjects)
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go._components)
					if (type.IsInstanceOfType(c)) found.Add(c);
			}
			return (Object[])ToArray(type, found);
		}

		public static T[] FindObjectsOfType<T>() where T : Object { return (T[])FindObjectsOfType(typeof(T)); }

		// An array of the given element type holding the objects found.
		internal static Array ToArray<T>(Type type, List<T> found)
		{
			Array arr = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) arr.SetValue(found[i], i);
			return arr;
		}

		#endregion
	}
}
