using UnityEngine;

public static class GameObjectExtensions
{
	public static GameObject FindChildWithName(this GameObject gameObject, string name)
	{
		Transform parent = gameObject.transform;
		for (int i = 0; i < parent.childCount; ++i)
		{
			GameObject child = parent.GetChild(i).gameObject;
			if (child.name == name) return child;
			GameObject found = child.FindChildWithName(name);
			if (found != null) return found;
		}
		return null;
	}
}
