/*
 * Removes its own GameObject as soon as it starts.
 */
using UnityEngine;

public class XiaomiEventReceiver : MonoBehaviour {
    public bool testInEditor = false;

	public void Start()
	{
		Destroy(gameObject);
	}
}
