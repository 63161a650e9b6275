using System;
using UnityEngine;

[Serializable]
public class BridgeLinkMaterialSet
{
	public Material normal;
	public Material selected;
	public Material buildingUI;
	public Material stress;
}
