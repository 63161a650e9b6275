using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;

[AddComponentMenu("TordeRel/Bridge/Profile/RegionLoader")]
public class RegionLoader : SingletonMonoBehaviour<RegionLoader>
{
	public const int regionCount = 14;
	public const string regionPrefix = "Region";

	// regions of the worlds
	private const int _firstDefaultWorldRegion = 0;
	private const int _lastDefaultWorldRegion = 4;
	private const int _firstDlc1WorldRegion = 5;
	private const int _lastDlc1WorldRegion = 7;
	private const int _winterworldRegion = 8;
	private const int _easterworldRegion = 9;
	private const int _firstDlc2TrainsRegion = 10;
	private const int _lastDlc2TrainsRegion = 12;
	private const int _halloweenworldRegion = 13;

	private int _currentRegion = -1;
	private int _previousRegion = -1;
	private string _scene;

	public bool hasAccomplishedPreviousLevel { get; set; }

	public int currentRegion {
		get {
			_UpdateCurrentRegion();
			return _currentRegion;
		}
	}

	private void Update()
	{
		_UpdateCurrentRegion();
	}

	private void _UpdateCurrentRegion()
	{
		// lazy region loading (from the scene name "Region3" or "Region3Level5"); other scenes keep the last region
		string scene = SceneManager.GetActiveScene().name;
		if (scene == _scene) {
			return;
		}
		_scene = scene;
		Match m = Regex.Match(scene, "^" + regionPrefix + "([0-9]+)(" + LevelLoader.levelPrefix + "[0-9]+)?$");
		if (m.Success) {
			_previousRegion = _currentRegion;
			_currentRegion = int.Parse(m.Groups[1].Value);
		}
	}

	public bool IsCurrentRegionSameAsPreviousRegion()
	{
		return currentRegion == _previousRegion;
	}

	public void LoadCurrentRegion()
	{
		SingletonMonoBehaviour<ScreenController>.Instance.LoadSceneWithLoadingScene(ScreenController.menuLoadingScene, GetRegionIdentifier(currentRegion));
	}

	public string GetLocalizedRegionName(int region)
	{
		return Localizer.Text("LC_Region_Name_Region" + region);
	}

	public static string GetRegionIdentifier(int region)
	{
		return regionPrefix + region;
	}

	public static int GetGlobalLevelIndex(int region, int level)
	{
		return region * LevelLoader.levelCount + level;
	}

	public static void GetRegionAndLevel(int globalLevelIndex, out int region, out int level)
	{
		region = globalLevelIndex / LevelLoader.levelCount;
		level = globalLevelIndex % LevelLoader.levelCount;
	}

	public static int GetDefaultWorldLevelCount()
	{
		return (_lastDefaultWorldRegion - _firstDefaultWorldRegion + 1) * LevelLoader.levelCount;
	}

	#region worlds
	public static bool IsDefaultWorldRegion(int region)
	{
		return region >= _firstDefaultWorldRegion && region <= _lastDefaultWorldRegion;
	}

	public static bool IsDlc1WorldRegion(int region)
	{
		return region >= _firstDlc1WorldRegion && region <= _lastDlc1WorldRegion;
	}

	public static bool IsWinterworldRegion(int region)
	{
		return region == _winterworldRegion;
	}

	public static bool IsEasterworldRegion(int region)
	{
		return region == _easterworldRegion;
	}

	public static bool IsDlc2TrainsRegion(int region)
	{
		return region >= _firstDlc2TrainsRegion && region <= _lastDlc2TrainsRegion;
	}

	public static bool IsHalloweenworldRegion(int region)
	{
		return region == _halloweenworldRegion;
	}
	#endregion
}
