using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
	// Runs the game as a player would: starts at the entry scene and turns commands into input and frames.
	// Each call returns what was printed meanwhile (scene changes, Debug lines, the command's own output).
	public static class Session
	{
		public const int SettleFrames = 5;
		static readonly string[] _linkTypes = { "None", "Wood", "Steel", "Cable", "Concrete" };
		static bool _isListening;
		static Dictionary<FieldInfo, object> _statics;

		public static bool quit { get; private set; }

		public static string Start(string dataPath = null)
		{
			return _Capture(() => {
				EngineHost.Reset();
				_RestoreStatics();
				if (dataPath != null)
				{
					EngineHost.persistentDataPath = dataPath;
				}
				EngineHost.sceneBuilder = Scenes.Build;
				if (!_isListening)
				{
					EngineHost.sceneLoaded += scene => Console.WriteLine("scene: " + scene);
					_isListening = true;
				}
				quit = false;
				EngineHost.LoadScene(Scenes.Entry);
				EngineHost.Frames(2 * SettleFrames);
			});
		}

		// a start of the program: the scripts' static fields as they were at the first start
		static void _RestoreStatics()
		{
			if (_statics == null)
			{
				_statics = typeof(Ingame).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
					.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
			}
			foreach (KeyValuePair<FieldInfo, object> field in _statics) field.Key.SetValue(null, field.Value);
		}

		public static string Run(string command)
		{
			return _Capture(() => _Execute(command));
		}

		static string _Capture(Action action)
		{
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try
			{
				action();
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e);
			}
			finally
			{
				Console.SetOut(console);
			}
			return output.ToString();
		}

		static void _Execute(string line)
		{
			string[] a = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0 || a[0].StartsWith("#")) return;
			string rest = line.Trim().Substring(a[0].Length).Trim();
			switch (a[0])
			{
				case "load":
					if (!Scenes.Exists(rest))
					{
						Console.WriteLine("unknown scene: " + rest);
						return;
					}
					if (Scenes.IsUnpaid(rest))
					{
						Console.WriteLine("not bought: " + rest + " needs its purchase");
						return;
					}
					if (rest.Contains("Level") && SingletonMonoBehaviour<LevelLoader>.Instance != null)
					{
						// as the level menu would, so that the level is taken from the scene name
						SingletonMonoBehaviour<LevelLoader>.Instance.Reset();
					}
					EngineHost.LoadScene(rest);
					EngineHost.Frames(SettleFrames);
					break;
				case "click": _Click(rest); break;
				case "tap": _Touch(_Plane(_F(a, 1), _F(a, 2))); break;
				case "drag": _Drag(_F(a, 1), _F(a, 2), _F(a, 3), _F(a, 4), 0); break;
				case "hold": _Drag(_F(a, 1), _F(a, 2), _F(a, 3), _F(a, 4), 20); break;
				case "pinch": _Pinch(_F(a, 1)); break;
				case "key":
					KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), rest, true);
					Input.SetKey(key, true);
					EngineHost.Frame();
					Input.SetKey(key, false);
					EngineHost.Frames(1 + SettleFrames);
					break;
				case "frames": EngineHost.Frames(int.Parse(a[1])); break;
				case "screen": Console.Write(Screen()); break;
				case "quit":
					quit = true;
					EngineHost.Quit();
					break;
				default: Console.WriteLine("unknown command: " + a[0]); break;
			}
			if (EngineHost.quitRequested && !quit)
			{
				Console.WriteLine("quit requested");
				quit = true;
			}
		}

		static float _F(string[] a, int i)
		{
			return float.Parse(a[i], CultureInfo.InvariantCulture);
		}

		// a plane (grid) position on the screen, through the main camera
		static Vector2 _Plane(float x, float y)
		{
			Vector3 p = Camera.main.WorldToScreenPoint(BridgeController.CoordWorld(new Vector2(x, y)));
			return new Vector2(p.x, p.y);
		}

		static void _Touch(Vector2 position)
		{
			Input.SetFingers(position);
			EngineHost.Frame();
			Input.SetFingers();
			EngineHost.Frames(1 + SettleFrames);
		}

		static void _Click(string name)
		{
			// a player sees the screen a frame before pressing (a coroutine that shows it has run)
			EngineHost.Frame();
			GameObject target = null;
			foreach (GameObject go in EngineHost.AllGameObjects())
			{
				if (!go.activeInHierarchy || go.GetComponent<Collider>() == null || !(go.name == name || _Path(go).EndsWith("/" + name))) continue;
				if (target == null || _TakesPresses(go)) target = go;
			}
			if (target == null)
			{
				Console.WriteLine("no clickable object: " + name);
				return;
			}
			if (!_TakesPresses(target))
			{
				Console.WriteLine(name + " takes no presses now");
			}
			PointableWidget widget = target.GetComponent<PointableWidget>();
			Camera camera = widget != null ? widget.guiCamera : null;
			camera = camera ?? Camera.allCameras.FirstOrDefault(c => (c.cullingMask & (1 << target.layer)) != 0) ?? Camera.main;
			Vector3 p = camera.WorldToScreenPoint(target.GetComponent<Collider>().bounds.center);
			_Touch(new Vector2(p.x, p.y));
		}

		// its collider (if any) and its button (if any) are enabled
		static bool _TakesPresses(GameObject go)
		{
			Collider collider = go.GetComponent<Collider>();
			Button button = go.GetComponent<Button>();
			return (collider == null || collider.enabled) && (button == null || button.enabled && button.isEnabled);
		}

		static string _Path(GameObject go)
		{
			string path = go.name;
			for (Transform t = go.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
			return path;
		}

		// a finger drag on the construction plane; held still first for a long press if hold > 0
		static void _Drag(float x0, float y0, float x1, float y1, int hold)
		{
			Vector2 from = _Plane(x0, y0), to = _Plane(x1, y1);
			if (hold == 0 && SingletonMonoBehaviour<Ingame>.Instance != null)
			{
				// Ingame moves the building end point up by the finger offset
				to -= SingletonMonoBehaviour<Ingame>.Instance.PointerPositionWithOffset(Vector2.zero);
			}
			Input.SetFingers(from);
			EngineHost.Frames(1 + hold);
			for (int i = 1; i <= 8; ++i)
			{
				Input.SetFingers(Vector2.Lerp(from, to, i / 8f));
				EngineHost.Frame();
			}
			EngineHost.Frame();
			Input.SetFingers();
			EngineHost.Frames(1 + SettleFrames);
		}

		static void _Pinch(float factor)
		{
			Vector2 center = new Vector2(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f), half = new Vector2(50f, 0f);
			Input.SetFingers(center - half, center + half);
			EngineHost.Frame();
			for (int i = 1; i <= 8; ++i)
			{
				Vector2 d = half * Mathf.Lerp(1f, factor, i / 8f);
				Input.SetFingers(center - d, center + d);
				EngineHost.Frame();
			}
			Input.SetFingers();
			EngineHost.Frames(1 + SettleFrames);
		}

		static string _F(float v)
		{
			if (Math.Abs(v) < 0.005f) v = 0f;
			return v.ToString("0.##", CultureInfo.InvariantCulture);
		}

		static string _P(Vector2 p)
		{
			return "(" + _F(p.x) + "," + _F(p.y) + ")";
		}

		// what would be drawn: the scene, the visible texts, the buttons that take presses, the bridge
		public static string Screen()
		{
			StringBuilder s = new StringBuilder();
			s.AppendLine("scene: " + SceneManager.GetActiveScene().name);
			if (SingletonMonoBehaviour<Ingame>.Instance != null)
			{
				s.AppendLine("state: " + SingletonMonoBehaviour<Ingame>.Instance.currentState);
			}
			List<string> buttons = new List<string>(), marks = new List<string>();
			s.AppendLine("texts:");
			foreach (GameObject go in EngineHost.AllGameObjects())
			{
				if (!go.activeInHierarchy) continue;
				Renderer renderer = go.GetComponent<Renderer>();
				tk2dTextMesh text = go.GetComponent<tk2dTextMesh>();
				if (text != null && text.enabled && (renderer == null || renderer.enabled) && !string.IsNullOrEmpty(text.text))
				{
					s.AppendLine("  " + go.name + ": " + text.text.Replace("\n", " | "));
				}
				Button button = go.GetComponent<Button>();
				if (button != null && _TakesPresses(go))
				{
					buttons.Add(go.name + (button.IsToggledOn() ? "[on]" : ""));
				}
				if (go.layer == Builder.GuiLayer && renderer != null && renderer.enabled && text == null && button == null
					&& go.GetComponent<tk2dSprite>() == null && (go.transform.parent == null || go.transform.parent.GetComponent<Node>() == null))
				{
					marks.Add(go.name.Replace("(Clone)", ""));
				}
			}
			s.AppendLine("buttons: " + string.Join(", ", buttons));
			if (marks.Count > 0) s.AppendLine("marks: " + string.Join(", ", marks));
			Node[] nodes = UnityEngine.Object.FindObjectsOfType<Node>().Where(n => n.GetComponentInChildren<Button>() != null).OrderBy(n => n.transform.position.x).ToArray();
			if (nodes.Length > 0)
			{
				string[] nodeMarks = { "done", "TruckOverlay", "unlocked" };
				s.AppendLine("nodes: " + string.Join(", ", nodes.Select(n => n.name
					+ string.Concat(nodeMarks.Where(m => n.transform.Find(m).gameObject.activeSelf).Select(m => m == "TruckOverlay" ? " truck" : " " + m))
					+ (n.transform.Find("done").gameObject.activeSelf ? "" : n.GetComponentInChildren<Button>().isEnabled ? " open" : " locked"))));
			}
			GameObject hint = GameObject.Find("HintBridge");
			if (hint != null)
			{
				string[] parts = Enumerable.Range(0, hint.transform.childCount).Select(i => hint.transform.GetChild(i).name).ToArray();
				int joints = parts.Count(p => p.StartsWith("HintJoint"));
				s.AppendLine("hint: " + (parts.Length - joints) + " links (" + parts.Count(p => p.StartsWith("HintBuilt")) + " built), " + joints + " joints");
			}
			if (AudioController.IsPlaying(Music.GetMusicAudioId())) s.AppendLine("music: " + Music.GetMusicAudioId());
			BridgeLink[] links = UnityEngine.Object.FindObjectsOfType<BridgeLink>();
			if (links.Length > 0 || UnityEngine.Object.FindObjectOfType<BridgeJoint>() != null)
			{
				s.AppendLine("links:");
				foreach (string link in links.Where(l => l.IsValid() && !l.IsBuildingUIElement)
					.Select(l => "  " + _linkTypes[(int)l.LinkType] + (l.IsTrack ? " track " : " ") + _P(l.GetJoint(0).GetOriginalPos()) + "-" + _P(l.GetJoint(1).GetOriginalPos()) + (l.IsBroken() ? " broken" : ""))
					.OrderBy(l => l, StringComparer.Ordinal))
				{
					s.AppendLine(link);
				}
				s.AppendLine("joints:");
				foreach (BridgeJoint joint in UnityEngine.Object.FindObjectsOfType<BridgeJoint>().Where(j => j.IsValid() && !j.IsBuildingUIElement)
					.OrderBy(j => j.GetOriginalPos().x).ThenBy(j => j.GetOriginalPos().y))
				{
					Vector2 now = joint.GetCurrentPos();
					s.AppendLine("  " + _P(joint.GetOriginalPos()) + (joint.Grounded ? " grounded" : "")
						+ (Vector2.Distance(now, joint.GetOriginalPos()) > 0.05f ? " now " + _P(now) : ""));
				}
			}
			Vehicle[] vehicles = UnityEngine.Object.FindObjectsOfType<Vehicle>();
			if (vehicles.Length > 0)
			{
				s.AppendLine("vehicles:");
				foreach (Vehicle vehicle in vehicles)
				{
					s.AppendLine("  " + vehicle.transform.root.name + " " + _P(BridgeController.CoordPlane(vehicle.transform.position)));
				}
			}
			return s.ToString();
		}
	}
}
