using System;
using UnityEngine;

namespace TordeRel
{
	public struct IntegerJointPosition : IEquatable<IntegerJointPosition>
	{
		private readonly int _x;
		private readonly int _y;

		public IntegerJointPosition(Vector3 worldPos)
		{
			_x = Mathf.RoundToInt(worldPos.x);
			_y = Mathf.RoundToInt(worldPos.y);
		}

		public bool Equals(IntegerJointPosition other)
		{
			return _x == other._x && _y == other._y;
		}

		public override bool Equals(object obj)
		{
			return obj is IntegerJointPosition && Equals((IntegerJointPosition)obj);
		}

		public override int GetHashCode()
		{
			return _x * 397 ^ _y;
		}
	}
}
