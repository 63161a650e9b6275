using System;
using System.Collections.Generic;
using UnityEngine;

namespace TordeRel
{
	public static class Struts
	{
		public static bool HasStrutting(BridgeLinkSaveData link, List<BridgeLink> existingLinks, Func<Vector2, BridgeJoint> getJointAt)
		{
			Vector2 center = (link.posFrom + link.posTo) * 0.5f;
			foreach (BridgeLink track in existingLinks)
			{
				if (!track.isValid || !track.IsTrack)
				{
					continue;
				}
				Vector2 a = track.GetJoint(0).GetOriginalPos();
				Vector2 b = track.GetJoint(1).GetOriginalPos();
				if (Mathf.Abs(b.x - a.x) < 0.01f || center.x < Mathf.Min(a.x, b.x) || center.x > Mathf.Max(a.x, b.x))
				{
					continue;
				}
				float heightAboveTrack = center.y - (a.y + (b.y - a.y) * (center.x - a.x) / (b.x - a.x));
				if (heightAboveTrack >= 0f && heightAboveTrack <= BridgeController.TunnelHeight)
				{
					return false;
				}
			}
			return true;
		}
	}
}
