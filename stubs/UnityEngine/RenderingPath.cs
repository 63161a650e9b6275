// Stand-in of the Unity engine: RenderingPath.
namespace UnityEngine
{
	public enum RenderingPath
	{
		VertexLit = 0,
		Forward = 1,
		DeferredShading = 3
	}
}
