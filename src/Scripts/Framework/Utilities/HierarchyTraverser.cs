using System;
using UnityEngine;

public static class HierarchyTraverser
{
	public static void Traverse(GameObject root, Action<GameObject> visitor)
	{
		visitor(root);
		Transform rootTransform = root.transform;
		for (int i = 0; i < rootTransform.childCount; ++i)
		{
			Traverse(rootTransform.GetChild(i).gameObject, visitor);
		}
	}
}
