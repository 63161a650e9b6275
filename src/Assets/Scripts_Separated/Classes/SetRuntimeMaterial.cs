/*
 * Assigns runtimeMaterial to this object's MeshRenderer once, in Start.
 */
using UnityEngine;

public class SetRuntimeMaterial : MonoBehaviour {
	public Material runtimeMaterial;

	void Start () {
		var mr = GetComponent<MeshRenderer>();
		mr.material = runtimeMaterial;
	}
}
