// Stand-in of the Unity engine: SceneManager (a load takes effect at the start of the next frame; the host builds the scene).
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene(EngineHost._activeScene); }

		public static void LoadScene(string sceneName) { EngineHost._pendingScene = sceneName; }
	}
}
