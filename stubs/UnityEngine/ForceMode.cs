// Stand-in of the Unity engine: ForceMode.
namespace UnityEngine
{
	public enum ForceMode
	{
		Force = 0,
		Impulse = 1
	}
}
