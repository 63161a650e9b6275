using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

[AddComponentMenu("TordeRel/Bridge/Profile/ScreenController")]
public class ScreenController : SingletonMonoBehaviour<ScreenController>
{
	public const string startMenuScene = "StartMenu";
	public const string worldMapScene = "WorldMap";
	public const string menuLoadingScene = "MenuLoadingScreen";
	public const string levelLoadingScene = "LevelLoadingScreen";
	public const string dlc2TrainsSplashScene = "Dlc2TrainsSplashScreen";

	private string _currentScene;
	private string _previousScene;

	// the last scene before the current one, loading screens left out
	public string previousScene {
		get {
			_UpdateScenes();
			return _previousScene;
		}
	}

	public string GetCurrentScene()
	{
		string scene = SceneManager.GetActiveScene().name;
		return string.IsNullOrEmpty(scene) ? null : scene;
	}

	private void Update()
	{
		_UpdateScenes();
	}

	private void _UpdateScenes()
	{
		string scene = GetCurrentScene();
		if (scene != _currentScene && scene != menuLoadingScene && scene != levelLoadingScene) {
			_previousScene = _currentScene;
			_currentScene = scene;
			// the menus play the menu music; levels start their own
			if (scene == startMenuScene || scene == worldMapScene || (scene.StartsWith(RegionLoader.regionPrefix) && !scene.Contains(LevelLoader.levelPrefix))) {
				Music.PlayMusicIfEnabled();
			}
		}
	}

	public void LoadSceneWithLoadingScene(string loadingScene, string scene)
	{
		_UpdateScenes();
		StopAllCoroutines();
		SceneManager.LoadScene(loadingScene);
		StartCoroutine(_LoadSceneAfterLoadingScene(loadingScene, scene));
	}

	private IEnumerator _LoadSceneAfterLoadingScene(string loadingScene, string scene)
	{
		while (SceneManager.GetActiveScene().name != loadingScene) {
			yield return null;
		}
		// show the loading screen for one frame
		yield return null;
		SceneManager.LoadScene(scene);
	}

	public void GoToStartMenu()
	{
		LoadSceneWithLoadingScene(menuLoadingScene, startMenuScene);
	}

	public void GoToWorldMap()
	{
		LoadSceneWithLoadingScene(menuLoadingScene, worldMapScene);
	}

	public void GoToSceneBeforeDlc1Splash()
	{
		string scene = previousScene;
		if (scene == null) {
			scene = worldMapScene;
		}
		LoadSceneWithLoadingScene(menuLoadingScene, scene);
	}

	public void GoToDlc2TrainsSplashScreen(bool withLoadingScreen)
	{
		if (withLoadingScreen) {
			LoadSceneWithLoadingScene(menuLoadingScene, dlc2TrainsSplashScene);
		} else {
			SceneManager.LoadScene(dlc2TrainsSplashScene);
		}
	}
}
