using UnityEngine;

namespace TordeRel
{
	public class GhostlineUV : MonoBehaviour
	{
		public void Set(Vector3 fromWorld, Vector3 toWorld)
		{
			float length = BridgeLink.PlaceBetween(transform, fromWorld, toWorld);
			Renderer ghostRenderer = GetComponent<Renderer>();
			if (ghostRenderer)
			{
				ghostRenderer.material.mainTextureScale = new Vector2(length, 1f);
			}
		}
	}
}
