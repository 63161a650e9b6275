// Stand-in for the pooling toolkit's ObjectPoolController: no pool, objects are plainly instantiated and destroyed.
using UnityEngine;

public static class ObjectPoolController
{
	public static GameObject Instantiate(GameObject prefab, Vector3 position, Quaternion rotation)
	{
		return (GameObject)Object.Instantiate(prefab, position, rotation);
	}

	public static void Destroy(GameObject obj)
	{
		Object.Destroy(obj);
	}
}
