using System;
using UnityEngine;

[AddComponentMenu("TordeRel/Application/TordeRelApplication")]
public class TordeRelApplication : SingletonMonoBehaviour<TordeRelApplication>
{
	public event Action<bool> ApplicationPauseEvent;

	// the full version
	public bool isDemoVersion {
		get { return false; }
	}

	protected override void Awake()
	{
		base.Awake();

		// the application's object holds the singletons that live across scenes
		DontDestroyOnLoad(transform.root.gameObject);
	}

	private void OnApplicationPause(bool isPaused)
	{
		if (ApplicationPauseEvent != null) {
			ApplicationPauseEvent(isPaused);
		}
	}

	public static void Quit()
	{
		Application.Quit();
	}
}
