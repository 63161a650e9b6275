// Stand-in of the Unity engine: HingeJoint (a pin: free turning about the axis).
namespace UnityEngine
{
	public class HingeJoint : Joint
	{
	}
}
