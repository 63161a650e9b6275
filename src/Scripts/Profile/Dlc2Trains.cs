using UnityEngine;

namespace TordeRel
{
	[AddComponentMenu("TordeRel/Bridge/Dlc/Dlc2Trains")]
	public class Dlc2Trains : SingletonMonoBehaviour<Dlc2Trains>
	{
		// levels of the first trains region from this one on need the purchase
		public int firstLevelThatRequiresPurchase = 2;

		public float Score_LevelBase = 10000;
		public float Score_LevelPerTotalMoney = 1;
		public float Score_PerMoneyLeft = 10;
		public float Score_LevelBase_Truck = 10000;
		public float Score_LevelPerTotalMoney_Truck = 0.5f;
		public float Score_PerMoneyLeft_Truck = 15;

		public BridgeLinkMaterialSet Wood_Materials_RailTrack;
		public BridgeLinkMaterialSet Steel_Materials_RailTrack;
		public BridgeLinkMaterialSet Wood_Materials_RailTrack_Batchable;
		public BridgeLinkMaterialSet Steel_Materials_RailTrack_Batchable;

		// no trains product is sold in this build, so the purchase is never made
		public bool IsAcquired()
		{
			return false;
		}

		public bool IsCurrentRegionOfDlc2Trains()
		{
			return RegionLoader.IsDlc2TrainsRegion(RegionLoader.Instance.currentRegion);
		}

		public BridgeLinkMaterialSet GetRailTrackMaterialSet(BridgeLinkType linkType, bool batchable)
		{
			switch (linkType) {
			case BridgeLinkType.WOOD_BEAM:
				return batchable ? Wood_Materials_RailTrack_Batchable : Wood_Materials_RailTrack;
			case BridgeLinkType.STEEL_BEAM:
				return batchable ? Steel_Materials_RailTrack_Batchable : Steel_Materials_RailTrack;
			default:
				return null;
			}
		}
	}
}
