using System;
using UnityEngine;

[Serializable]
public class VehicleSpecs
{
	public GameObject Prefab;
	public float Mass = 1f;
	public Vector2 StartPosOffset;
	public float offsetBetweenVehicles;
	public int runCount = 2;
	public string startingSound;
	public string runningSound;
	public string reachedGoalSound;
	public string explodedSound;
}
