// Stand-in of the Unity engine: Time (stepped by the host with fixed frame times).
namespace UnityEngine
{
	public static class Time
	{
		internal static double _time;
		internal static double _fixedTime;
		internal static double _unscaledTime;
		internal static bool _inFixedStep;
		static float _deltaTime;
		static float _unscaledDeltaTime;
		static int _frameCount;
		static float _timeScale = 1f;

		public static float time { get { return (float)(_inFixedStep ? _fixedTime : _time); } }
		public static float deltaTime { get { return _inFixedStep ? fixedDeltaTime : _deltaTime; } }
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float unscaledDeltaTime { get { return _unscaledDeltaTime; } }
		public static float realtimeSinceStartup { get { return (float)_unscaledTime; } }
		public static int frameCount { get { return _frameCount; } }
		public static float timeScale { get { return _timeScale; } set { _timeScale = value; } }

		internal static void BeginFrame(float dt)
		{
			_frameCount++;
			_unscaledDeltaTime = dt;
			_unscaledTime += dt;
			_deltaTime = dt * _timeScale;
			_time += _deltaTime;
		}

		internal static void Reset()
		{
			_time = _fixedTime = _unscaledTime = 0;
			_deltaTime = _unscaledDeltaTime = 0f;
			_frameCount = 0;
			_timeScale = 1f;
			_inFixedStep = false;
		}
	}
}
