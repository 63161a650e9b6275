using UnityEngine;

[AddComponentMenu("TordeRel/Bridge/Application/BridgeConstructorApplication")]
public class BridgeConstructorApplication : TordeRelApplication
{
	public bool screenshotSize512 = false;
	public bool combineStaticMeshesAtRuntime = false;
	public bool disableSlopeMania = false;
	public bool isStressButtonAvailable = false;
	public bool showRateMeDialog = true;
	// store page of this game for the platform it runs on; no rating request while empty
	public string shopURL_currentOS = string.Empty;

	public static new BridgeConstructorApplication Instance {
		get { return (BridgeConstructorApplication)TordeRelApplication.Instance; }
	}

	// the full version, no trial licence
	public bool isDemoOrTrialVersion {
		get { return isDemoVersion; }
	}

	private void Start()
	{
		// the optional cfg file (UnlockAllLevels), once the profile exists
		new BridgeGameCfgFile();

		SingletonMonoBehaviour<ScreenController>.Instance.GoToStartMenu();
	}
}
