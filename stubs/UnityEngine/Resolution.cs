// Stand-in of the Unity engine: Resolution.
namespace UnityEngine
{
	public struct Resolution
	{
		public int refreshRate { get; set; }
	}
}
