using UnityEngine;

namespace TordeRel
{
	[AddComponentMenu("TordeRel/Bridge/Worlds/Winterworld")]
	public class Winterworld : SingletonMonoBehaviour<Winterworld>
	{
		public bool IsCurrentRegionOfWorld()
		{
			return RegionLoader.IsWinterworldRegion(RegionLoader.Instance.currentRegion);
		}
	}
}
