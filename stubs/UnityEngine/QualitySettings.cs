// Stand-in of the Unity engine: QualitySettings (the project's quality levels).
namespace UnityEngine
{
	public static class QualitySettings
	{
		static readonly string[] _names = { "Fastest", "Fast", "Good", "Fantastic" };
		internal static int _level = 3;

		public static string[] names { get { return (string[])_names.Clone(); } }
		public static int GetQualityLevel() { return _level; }
		public static void SetQualityLevel(int index) { _level = Mathf.Clamp(index, 0, _names.Length - 1); }
	}
}
