// Stand-in of the Unity engine: Joint (holds the connected body at the anchor).
namespace UnityEngine
{
	public class Joint : Component
	{
		public Rigidbody connectedBody;
		public Vector3 anchor;
		public Vector3 connectedAnchor;
		public bool autoConfigureConnectedAnchor = true;
		public Vector3 axis = Vector3.right;
		public bool enableCollision;
		internal bool _configured;
	}
}
