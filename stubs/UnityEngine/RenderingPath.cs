// Stand-in of the Unity engine: RenderingPath.
namespace UnityEngine
{
	public enum RenderingPath
	{
		Forward = 1
	}
}
