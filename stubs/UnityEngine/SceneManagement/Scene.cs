// Stand-in of the Unity engine: Scene.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		readonly string _name;

		internal Scene(string name) { _name = name; }

		public string name { get { return _name ?? ""; } }
	}
}
