// Stand-in of the Unity engine: CapsuleCollider (direction 0 = x, 1 = y, 2 = z).
namespace UnityEngine
{
	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;
		public int direction = 1;

		internal override void GetShape(out bool isBox, out Vector3 c, out Quaternion rotation, out Vector3 half, out Vector3 a, out Vector3 b, out float r)
		{
			Transform t = transform;
			Vector3 s = t.lossyScale;
			float along = Mathf.Abs(s[direction]), across = Mathf.Max(Mathf.Abs(s[(direction + 1) % 3]), Mathf.Abs(s[(direction + 2) % 3]));
			isBox = false;
			c = t.position;
			rotation = t.rotation;
			half = Vector3.zero;
			r = radius * across;
			Vector3 axis = Vector3.zero;
			axis[direction] = 1f;
			Vector3 e = rotation * axis * Mathf.Max(0f, height * along * 0.5f - r);
			a = c - e;
			b = c + e;
		}
	}
}
