// Stand-in of the Unity engine: GameObject (components, activation, tags and layers).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> _components = new List<Component>();
		internal Transform _transform;
		internal bool _activeSelf = true;
		internal bool _dontDestroyOnLoad;
		string _tag = "Untagged";

		public GameObject(string name, params Type[] components) : this(name, true)
		{
			foreach (Type t in components) AddComponent(t);
		}

		internal GameObject(string name, bool active)
		{
			this.name = name;
			_activeSelf = active;
			EngineHost._gameObjects.Add(this);
			_transform = (Transform)AddComponent(typeof(Transform));
		}

		public Transform transform { get { return _transform; } }

		public int layer { get; set; }
		public string tag { get { return _tag; } set { _tag = value ?? "Untagged"; } }
		public bool isStatic { get; set; }

		public bool CompareTag(string tag) { return _tag == tag; }

		public bool activeSelf { get { return _activeSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				if (_destroyed) return false;
				for (Transform t = _transform; t != null; t = t._parent)
					if (!t._gameObject._activeSelf) return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (_destroyed || value == _activeSelf) return;
			bool before = activeInHierarchy;
			_activeSelf = value;
			WakeOrSleep(before);
		}

		// After a change that may have switched activeInHierarchy: wakes or deactivates the scripts of the branch.
		internal void WakeOrSleep(bool wasActiveInHierarchy)
		{
			bool active = activeInHierarchy;
			if (!wasActiveInHierarchy && active) Lifecycle.Activate(this);
			else if (wasActiveInHierarchy && !active) Lifecycle.Deactivate(this);
		}

		#region Components

		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c._gameObject = this;
			_components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				EngineHost._behaviours.Add(mb);
				if (activeInHierarchy) Lifecycle.Wake(mb);
			}
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in _components)
				if (type.IsInstanceOfType(c) && !c._destroyed) return c;
			return null;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public T[] GetComponents<T>() { return (T[])Collect(typeof(T), false, true, false); }

		public Component GetComponentInChildren(Type type)
		{
			Array all = Collect(type, true, false, true);
			return all.Length > 0 ? (Component)all.GetValue(0) : null;
		}

		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }

		public Component[] GetComponentsInChildren(Type type) { return (Component[])Collect(type, true, false, false); }
		public T[] GetComponentsInChildren<T>() { return (T[])Collect(typeof(T), true, false, false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return (T[])Collect(typeof(T), true, includeInactive, false); }

		internal Array Collect(Type type, bool children, bool includeInactive, bool firstOnly)
		{
			List<Component> found = new List<Component>();
			if (includeInactive || activeInHierarchy) CollectInto(type, children, includeInactive, firstOnly, found);
			return ToArray(type, found);
		}

		void CollectInto(Type type, bool children, bool includeInactive, bool firstOnly, List<Component> found)
		{
			foreach (Component c in _components)
			{
				if (!type.IsInstanceOfType(c) || c._destroyed) continue;
				found.Add(c);
				if (firstOnly) return;
			}
			if (!children) return;
			foreach (Transform child in _transform._children)
			{
				if (!includeInactive && !child._gameObject._activeSelf) continue;
				child._gameObject.CollectInto(type, true, includeInactive, firstOnly, found);
				if (firstOnly && found.Count > 0) return;
			}
		}

		#endregion

		#region Find

		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			foreach (GameObject go in EngineHost._gameObjects)
			{
				if (go.name != path[path.Length - 1] || !go.activeInHierarchy) continue;
				Transform t = go._transform;
				bool ok = true;
				for (int i = path.Length - 2; i >= 0 && ok; i--)
				{
					if (path[i].Length == 0) { ok = i == 0 && t._parent == null; break; }
					t = t._parent;
					ok = t != null && t.name == path[i];
				}
				if (ok) return go;
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return EngineHost._gameObjects.FindAll(go => go._tag == tag && go.activeInHierarchy).ToArray();
		}

		#endregion

		internal void DestroyNow()
		{
			if (_destroyed) return;
			if (activeInHierarchy) Lifecycle.Deactivate(this);
			DestroyTree();
			_transform.SetParentRaw(null);
		}

		void DestroyTree()
		{
			foreach (Transform child in _transform._children.ToArray()) child._gameObject.DestroyTree();
			foreach (Component c in _components.ToArray()) c.DestroyNow();
			_transform._destroyed = _destroyed = true;
			EngineHost._gameObjects.Remove(this);
		}
	}
}
