// Stand-in of the Unity engine: Space.
namespace UnityEngine
{
	public enum Space
	{
		World,
		Self
	}
}
