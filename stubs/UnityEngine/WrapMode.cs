// Stand-in of the Unity engine: WrapMode.
namespace UnityEngine
{
	public enum WrapMode
	{
		Default = 0,
		ClampForever = 8
	}
}
