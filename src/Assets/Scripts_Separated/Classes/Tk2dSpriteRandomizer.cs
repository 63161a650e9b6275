/*
 * At Start, picks a random sprite id in [RangeStartIncl, RangeEndExcl) and, with even odds, flips
 * the sign of the scale's z.
 */
using UnityEngine;

public class Tk2dSpriteRandomizer : MonoBehaviour {
	public int RangeStartIncl;
	public int RangeEndExcl;

	void Start () {
		var spr = GetComponent<tk2dSprite>();
		spr.spriteId = Random.Range(RangeStartIncl, RangeEndExcl);
		if (Random.Range(0, 2) == 1) {
			var sc = spr.scale;
			sc.z *= -1;
			spr.scale = sc;
		}
	}
}
