// Stand-in of the Unity engine: YieldInstruction.
namespace UnityEngine
{
	public class YieldInstruction
	{
	}
}
