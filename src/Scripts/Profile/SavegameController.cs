using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

[AddComponentMenu("TordeRel/Bridge/Profile/SavegameController")]
public class SavegameController : SingletonMonoBehaviour<SavegameController>
{
	public const int maxSavegames = 6;

	// under Application.persistentDataPath (CloudStorage) and, for the default savegames, under Resources
	private const string _savegameFolder = "Savegames";
	private const string _savegamePrefix = "Savegame";
	private const string _autosaveName = "Autosave";

	#region paths
	// the bridge is stored at the path, its screenshot at path + ".png"
	public string GetSavegamePath(int region, int level, int savegame)
	{
		return _GetLevelFolder(region, level) + "/" + _savegamePrefix + savegame;
	}

	public string GetAutosavePath(int region, int level)
	{
		return _GetLevelFolder(region, level) + "/" + _autosaveName;
	}

	private static string _GetLevelFolder(int region, int level)
	{
		return _savegameFolder + "/" + LevelLoader.GetLevelSceneName(region, level);
	}
	#endregion

	#region savegames
	public bool[] ScanSavegames(int region, int level)
	{
		var isActiveSavegame = new bool[maxSavegames];
		for (int i = 0; i < maxSavegames; ++i) {
			isActiveSavegame[i] = TordeRel.CloudStorage.CloudStorage.FileExists(GetSavegamePath(region, level, i));
		}
		return isActiveSavegame;
	}

	public void CreateSavegame(int region, int level, int savegame)
	{
		_SaveBridge(GetSavegamePath(region, level, savegame));
	}

	public void LoadSavegame(int region, int level, int savegame)
	{
		_LoadBridge(TordeRel.CloudStorage.CloudStorage.ReadAllBytes(GetSavegamePath(region, level, savegame)));
	}

	public void LoadSavegameWithScene(int region, int level, int savegame)
	{
		_LoadLevelWithBridge(region, level, TordeRel.CloudStorage.CloudStorage.ReadAllBytes(GetSavegamePath(region, level, savegame)));
	}

	public void DeleteAllSavegames()
	{
		TordeRel.CloudStorage.CloudStorage.DeleteDirectory(_savegameFolder);
	}
	#endregion

	#region autosave
	public bool HasAutosave(int region, int level)
	{
		return TordeRel.CloudStorage.CloudStorage.FileExists(GetAutosavePath(region, level));
	}

	public void CreateAutosave(int region, int level)
	{
		_SaveBridge(GetAutosavePath(region, level));
	}

	public void LoadAutosaveWithScene(int region, int level)
	{
		_LoadLevelWithBridge(region, level, TordeRel.CloudStorage.CloudStorage.ReadAllBytes(GetAutosavePath(region, level)));
	}
	#endregion

	#region default savegame
	// a start bridge shipped with the game: Resources/Savegames/Region{r}Level{l}.bytes
	public bool HasDefaultSavegame(int region, int level)
	{
		return Resources.Load<TextAsset>(_GetLevelFolder(region, level)) != null;
	}

	public void LoadDefaultSaveWithScene(int region, int level)
	{
		_LoadLevelWithBridge(region, level, Resources.Load<TextAsset>(_GetLevelFolder(region, level)).bytes);
	}
	#endregion

	private void _SaveBridge(string path)
	{
		byte[] bridge = SingletonMonoBehaviour<BridgeController>.Instance.SaveBridge();
		if (bridge != null) {
			TordeRel.CloudStorage.CloudStorage.WriteAllBytes(path, bridge);
		}
	}

	private void _LoadBridge(byte[] bridge)
	{
		SingletonMonoBehaviour<BridgeController>.Instance.LoadBridge(bridge);
	}

	private void _LoadLevelWithBridge(int region, int level, byte[] bridge)
	{
		StopAllCoroutines();
		SingletonMonoBehaviour<LevelLoader>.Instance.LoadLevel(region, level);
		StartCoroutine(_LoadBridgeWhenLevelIsLoaded(LevelLoader.GetLevelSceneName(region, level), bridge));
	}

	private IEnumerator _LoadBridgeWhenLevelIsLoaded(string scene, byte[] bridge)
	{
		while (SceneManager.GetActiveScene().name != scene) {
			yield return null;
		}
		// let the level's objects start first
		yield return null;
		_LoadBridge(bridge);
	}
}
