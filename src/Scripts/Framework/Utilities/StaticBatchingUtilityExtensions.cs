using System.Collections.Generic;
using UnityEngine;

namespace TordeRel.Bridge.Unity
{
	public static class StaticBatchingUtilityExtensions
	{
		public static void CombineAllLighmappedObjects()
		{
			var lightmappedObjects = new List<GameObject>();
			foreach (Renderer renderer in Object.FindObjectsOfType<Renderer>())
			{
				if (renderer.gameObject.isStatic && renderer.lightmapIndex >= 0 && renderer.lightmapIndex < 0xFFFE)
				{
					lightmappedObjects.Add(renderer.gameObject);
				}
			}
			StaticBatchingUtility.Combine(lightmappedObjects.ToArray(), null);
		}
	}
}
