// Stand-in of the Unity engine: KeyCode.
namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27,
		Delete = 127,
		RightControl = 305
	}
}
