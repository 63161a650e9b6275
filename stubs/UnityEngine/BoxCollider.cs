// Stand-in of the Unity engine: BoxCollider.
namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override void GetShape(out bool isBox, out Vector3 c, out Quaternion rotation, out Vector3 half, out Vector3 a, out Vector3 b, out float radius)
		{
			Transform t = transform;
			isBox = true;
			c = a = b = t.TransformPoint(center);
			rotation = t.rotation;
			Vector3 s = t.lossyScale;
			half = new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), Mathf.Abs(size.z * s.z)) * 0.5f;
			radius = 0f;
		}
	}
}
