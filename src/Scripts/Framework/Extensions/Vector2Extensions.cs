using UnityEngine;

public static class Vector2Extensions
{
	public static Vector2 Vector2Project(this Vector2 vector, Vector2 onNormal)
	{
		float lengthSquared = Vector2.Dot(onNormal, onNormal);
		if (lengthSquared < Mathf.Epsilon) return Vector2.zero;
		return onNormal * (Vector2.Dot(vector, onNormal) / lengthSquared);
	}
}
