namespace BridgeConstructor
{
	public static class BridgeLinkSaveDataComparer
	{
		public static bool IsEqual(BridgeLinkSaveData a, BridgeLinkSaveData b)
		{
			if (a.linkType != b.linkType)
			{
				return false;
			}
			return (BridgeController.AreJointPositionsTheSame(a.posFrom, b.posFrom) && BridgeController.AreJointPositionsTheSame(a.posTo, b.posTo))
				|| (BridgeController.AreJointPositionsTheSame(a.posFrom, b.posTo) && BridgeController.AreJointPositionsTheSame(a.posTo, b.posFrom));
		}
	}
}
