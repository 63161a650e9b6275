// Stand-in for the interstitial ad service: no ad is ever shown; each request is logged and kept in requestedAds.
using System.Collections.Generic;
using UnityEngine;

namespace TordeRel.AdProvider
{
	public static class AdProvider
	{
		public static readonly List<AdLocation> requestedAds = new List<AdLocation>();

		public static void ShowFullscreenAd(AdLocation location)
		{
			requestedAds.Add(location);
			Debug.Log("AdProvider: fullscreen ad requested at " + location + ", none shown");
		}
	}
}
