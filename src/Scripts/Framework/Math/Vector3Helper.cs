using UnityEngine;

namespace TordeRel.Math
{
	public static class Vector3Helper
	{
		public static Vector2 XY(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}
	}
}
