// Stand-in of the Unity engine: RenderSettings (kept, not drawn).
namespace UnityEngine
{
	public static class RenderSettings
	{
		public static bool fog { get; set; }
		public static float ambientIntensity { get; set; }
	}
}
