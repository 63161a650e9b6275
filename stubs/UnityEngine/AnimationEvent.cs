// Stand-in of the Unity engine: AnimationEvent.
namespace UnityEngine
{
	public sealed class AnimationEvent
	{
		public string functionName = "";
		public float time;
	}
}
