using UnityEngine;

namespace TordeRel
{
	[AddComponentMenu("TordeRel/Bridge/Worlds/Easterworld")]
	public class Easterworld : SingletonMonoBehaviour<Easterworld>
	{
		public bool IsCurrentRegionOfWorld()
		{
			return RegionLoader.IsEasterworldRegion(RegionLoader.Instance.currentRegion);
		}
	}
}
