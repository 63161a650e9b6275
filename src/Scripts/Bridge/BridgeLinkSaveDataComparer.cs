using UnityEngine;

namespace BridgeConstructor
{
	public static class BridgeLinkSaveDataComparer
	{
		public static bool IsEqual(BridgeLinkSaveData a, BridgeLinkSaveData b)
		{
			return a.linkType == b.linkType && HaveSameEnds(a.posFrom, a.posTo, b.posFrom, b.posTo);
		}

		internal static bool HaveSameEnds(Vector2 from1, Vector2 to1, Vector2 from2, Vector2 to2)
		{
			return (BridgeController.AreJointPositionsTheSame(from1, from2) && BridgeController.AreJointPositionsTheSame(to1, to2))
				|| (BridgeController.AreJointPositionsTheSame(from1, to2) && BridgeController.AreJointPositionsTheSame(to1, from2));
		}
	}
}
