using UnityEngine;

namespace TordeRel.Math
{
	public static class Vector2Helper
	{
		public static float DistanceFromLineSegment(Vector2 a, Vector2 b, Vector2 p)
		{
			Vector2 ab = b - a;
			float lengthSquared = ab.sqrMagnitude;
			if (lengthSquared == 0f) return (p - a).magnitude;
			float t = Mathf.Clamp01(Vector2.Dot(p - a, ab) / lengthSquared);
			return (p - (a + ab * t)).magnitude;
		}
	}
}
