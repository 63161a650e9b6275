using System;
using System.Reflection;
using UnityEngine;

namespace Host
{
	// Helpers that put together scene objects in code, as the editor's scene and prefab files would.
	public static class Builder
	{
		public const int GuiLayer = 8;
		// GUI cameras look at z = -500 from z = -600 (orthographic, 100 px a unit at 768 px height)
		public const float GuiZ = -500f;

		static readonly Assembly _game = typeof(Ingame).Assembly;
		static Transform _prefabs;

		public static void BeginScene()
		{
			GameObject prefabs = new GameObject("Prefabs");
			prefabs.SetActive(false);
			_prefabs = prefabs.transform;
		}

		public static Type T(string name)
		{
			Type type = _game.GetType(name);
			if (type != null) return type;
			foreach (Type t in _game.GetTypes())
			{
				if (t.Name == name) return t;
			}
			throw new ArgumentException("no type " + name);
		}

		public static GameObject Go(string name, Transform parent, Vector3 localPosition, params Type[] components)
		{
			GameObject go = new GameObject(name);
			if (parent != null)
			{
				go.layer = parent.gameObject.layer;
				go.transform.parent = parent;
			}
			go.transform.localPosition = localPosition;
			foreach (Type type in components) Add(go, type);
			return go;
		}

		// a template that scripts Instantiate, kept under the scene's inactive "Prefabs" root
		public static GameObject Prefab(string name, Vector3 position, params Type[] components)
		{
			return Go(name, _prefabs, position, components);
		}

		public static GameObject GuiPrefab(string name, params Type[] components)
		{
			GameObject go = Prefab(name, new Vector3(0f, 0f, GuiZ), components);
			go.layer = GuiLayer;
			return go;
		}

		public static Component Add(GameObject go, Type type)
		{
			Component component = go.AddComponent(type);
			EngineHost.Deserialize(component);
			return component;
		}

		public static T Add<T>(GameObject go) where T : Component
		{
			return (T)Add(go, typeof(T));
		}

		public static GameObject Gui(string name, Transform parent, float x, float y, params Type[] components)
		{
			GameObject go = Go(name, parent, new Vector3(x, y, 0f), components);
			go.layer = GuiLayer;
			return go;
		}

		public static SpriteButton Btn(string name, Transform parent, float x, float y, float width = 0.8f, float height = 0.5f)
		{
			GameObject go = Gui(name, parent, x, y, typeof(MeshRenderer), typeof(tk2dSprite), typeof(SpriteButton), typeof(BoxCollider));
			go.GetComponent<BoxCollider>().size = new Vector3(width, height, 0.2f);
			SpriteButton button = go.GetComponent<SpriteButton>();
			button.up = name + "_up";
			button.down = name + "_down";
			return button;
		}

		public static SpriteButton Toggle(string name, Transform parent, float x, float y)
		{
			SpriteButton button = Btn(name, parent, x, y);
			button.isToggleButton = true;
			return button;
		}

		public static tk2dTextMesh Label(string name, Transform parent, float x, float y, string key = null)
		{
			GameObject go = Gui(name, parent, x, y, typeof(MeshRenderer), typeof(tk2dTextMesh));
			tk2dTextMesh mesh = go.GetComponent<tk2dTextMesh>();
			mesh.text = "";
			if (key != null)
			{
				Add<LocalizedLabel>(go).key = key;
			}
			return mesh;
		}

		public static Camera GuiCamera(Transform parent)
		{
			GameObject go = Go("GUICamera", parent, new Vector3(0f, 0f, GuiZ - 100f), typeof(Camera));
			go.layer = GuiLayer;
			Camera camera = go.GetComponent<Camera>();
			camera.orthographic = true;
			camera.orthographicSize = 3.84f;
			camera.cullingMask = 1 << GuiLayer;
			camera.clearFlags = CameraClearFlags.Depth;
			camera.nearClipPlane = 0.3f;
			camera.farClipPlane = 2000f;
			camera.depth = 10f;
			return camera;
		}

		// a GUI object whose contents sit at the GUI depth
		public static GameObject Branch(string name, Transform parent, params Type[] components)
		{
			GameObject go = Gui(name, parent, 0f, 0f, components);
			go.transform.localPosition = new Vector3(0f, 0f, GuiZ);
			return go;
		}

		// the scene root of a menu screen: its GUI camera and a root for the GUI contents at GuiZ
		public static GameObject Menu(string name, params Type[] components)
		{
			GuiCamera(null);
			return Branch(name, null, components);
		}

		public static void Set(object target, string field, object value)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (f != null)
				{
					f.SetValue(target, value);
					return;
				}
			}
			throw new ArgumentException(target.GetType().Name + " has no field " + field);
		}

		public static object Call(object target, string method, params object[] args)
		{
			return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, args);
		}
	}
}
