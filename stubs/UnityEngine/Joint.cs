// Stand-in of the Unity engine: Joint (holds the connected body at the position of its own body).
namespace UnityEngine
{
	public class Joint : Component
	{
		public Rigidbody connectedBody;
		public Vector3 axis = Vector3.right;
		internal Vector3 _connectedAnchor;
		internal bool _configured;
	}
}
