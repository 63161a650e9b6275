using UnityEngine;

namespace TordeRel
{
	[AddComponentMenu("TordeRel/Bridge/Worlds/Halloweenworld")]
	public class Halloweenworld : SingletonMonoBehaviour<Halloweenworld>
	{
		public bool IsCurrentRegionOfWorld()
		{
			return RegionLoader.IsHalloweenworldRegion(RegionLoader.Instance.currentRegion);
		}
	}
}
