using UnityEngine;

public static class ObsoleteGameObjectHelper
{
	public static T FindFirstInAncestors<T>(GameObject gameObject) where T : Component
	{
		for (Transform t = gameObject.transform; t != null; t = t.parent)
		{
			T component = t.GetComponent<T>();
			if (component != null) return component;
		}
		return null;
	}
}
