// Stand-in of the Unity engine: Collision.
namespace UnityEngine
{
	public class Collision
	{
		public Collider collider { get; internal set; }
	}
}
