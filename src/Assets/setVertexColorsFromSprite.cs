/*
 * Every frame, gives each vertex of this object's mesh the tk2dSprite's current color, rebuilding
 * the color array to match the vertex count.
 */
using UnityEngine;

public class setVertexColorsFromSprite : MonoBehaviour {

	void Start () {

	}
	
	void Update () {
		
		var mesh = GetComponent<MeshFilter>().mesh;
		var spr = GetComponent<tk2dSprite>();

		Vector3[] vertices = mesh.vertices;
		Color[] colors = new Color[vertices.Length];
		for(int i = 0; i < vertices.Length; i++)
		{
			colors[i] = spr.color;
		}
		mesh.colors = colors;
	}
}
