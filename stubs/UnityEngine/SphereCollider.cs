// Stand-in of the Unity engine: SphereCollider.
namespace UnityEngine
{
	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override void GetShape(out bool isBox, out Vector3 c, out Quaternion rotation, out Vector3 half, out Vector3 a, out Vector3 b, out float r)
		{
			Transform t = transform;
			Vector3 s = t.lossyScale;
			isBox = false;
			c = a = b = t.position;
			rotation = t.rotation;
			half = Vector3.zero;
			r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
		}
	}
}
