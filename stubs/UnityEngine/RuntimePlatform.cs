// Stand-in of the Unity engine: RuntimePlatform.
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		OSXWebPlayer = 3,
		LinuxPlayer = 13,
		WSAPlayerX86 = 18,
		WSAPlayerX64 = 19
	}
}
