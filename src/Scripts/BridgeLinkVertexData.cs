/*
 * Holds a Color array and a float array of local positions.
 */
using UnityEngine;

public class BridgeLinkVertexData
{
	public Color[] color;

	public float[] localPos;
}
