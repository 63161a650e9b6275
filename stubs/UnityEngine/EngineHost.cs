// Stand-in of the Unity engine: the host-facing side (scene loading, frame stepping and reset); no Unity counterpart.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static readonly List<GameObject> _gameObjects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
		internal static bool _loading;
		internal static string _pendingScene;
		internal static string _activeScene = "";
		// Unscaled length of every frame that Frame() runs.
		const float FrameDeltaTime = 1f / 30f;

		// Builds the objects of the named scene in code; false for an unknown scene.
		public static Func<string, bool> sceneBuilder;
		// Raised after each scene load has taken effect, with the scene name.
		public static event Action<string> sceneLoaded;
		// Set by Quit().
		public static bool quitRequested;

		static string _persistentDataPath = DefaultDataPath();

		public static string persistentDataPath
		{
			get { return _persistentDataPath; }
			set { _persistentDataPath = value; PlayerPrefs._cache = null; }
		}

		static string DefaultDataPath()
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "Program");
		}

		// Every live GameObject, active or not.
		public static GameObject[] AllGameObjects() { return _gameObjects.ToArray(); }

		// What loading a scene or prefab gives a script or a [Serializable] object of it: its serialized fields as
		// Unity deserializes them (class fields, strings, arrays and lists never null).
		public static void Deserialize(object target) { Instantiator.Deserialize(target); }

		// Loads a scene at once: destroys what is not DontDestroyOnLoad, builds the new objects, then wakes them.
		public static void LoadScene(string name)
		{
			_pendingScene = null;
			foreach (GameObject go in _gameObjects.ToArray())
				if (!go._destroyed && go._transform._parent == null && !go._dontDestroyOnLoad) go.DestroyNow();
			_activeScene = name;
			_loading = true;
			bool built;
			try
			{
				built = sceneBuilder != null && sceneBuilder(name);
			}
			finally
			{
				_loading = false;
			}
			if (!built) Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			foreach (GameObject go in _gameObjects.ToArray())
				if (!go._destroyed && go._transform._parent == null && go._activeSelf) Lifecycle.Activate(go);
			if (sceneLoaded != null) sceneLoaded(name);
		}

		// One frame: pending scene load, time and input, fixed steps with physics, Update, coroutines, animation, LateUpdate, OnGUI, end of frame, pending destroys.
		public static void Frame()
		{
			if (_pendingScene != null) LoadScene(_pendingScene);
			Time.BeginFrame(FrameDeltaTime);
			Input.BeginFrame();
			Lifecycle.RunStarts();
			while (Time._fixedTime + Time.fixedDeltaTime <= Time._time + 1E-07)
			{
				Time._fixedTime += Time.fixedDeltaTime;
				Time._inFixedStep = true;
				Lifecycle.RunStarts();
				Lifecycle.Broadcast("FixedUpdate");
				PhysicsWorld.Step(Time.fixedDeltaTime);
				Coroutine.Resume(Coroutine.FixedUpdate);
				Time._inFixedStep = false;
			}
			Lifecycle.RunStarts();
			Lifecycle.Broadcast("Update");
			Coroutine.Resume(Coroutine.NextFrame);
			Coroutine.Resume(Coroutine.Seconds);
			Animation.UpdateAll(Time.deltaTime);
			Lifecycle.Broadcast("LateUpdate");
			Lifecycle.Broadcast("OnGUI");
			Coroutine.Resume(Coroutine.EndOfFrame);
			Object.ProcessPendingDestroys();
		}

		public static void Frames(int n)
		{
			for (int i = 0; i < n; i++) Frame();
		}

		// The game ends (Application.Quit, or the host's own end): the scripts get OnApplicationQuit once.
		public static void Quit()
		{
			if (quitRequested) return;
			quitRequested = true;
			Lifecycle.Broadcast("OnApplicationQuit");
		}

		// Destroys every object at once and puts time, input, preferences, physics and quality back to their defaults.
		public static void Reset()
		{
			foreach (GameObject go in _gameObjects.ToArray())
				if (!go._destroyed && go._transform._parent == null) go.DestroyNow();
			_gameObjects.Clear();
			_behaviours.Clear();
			Lifecycle._startQueue.Clear();
			Coroutine.Clear();
			Object._pendingDestroy.Clear();
			_pendingScene = null;
			_activeScene = "";
			quitRequested = false;
			Time.Reset();
			Input.Reset();
			PlayerPrefs._cache = null;
			Physics.Reset();
			QualitySettings._level = QualitySettings.names.Length - 1;
		}
	}
}
