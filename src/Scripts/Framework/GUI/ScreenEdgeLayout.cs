using UnityEngine;

public class ScreenEdgeLayout : MonoBehaviour
{
	private static readonly string[] _anchorNames = {
		"BottomLeft", "BottomCenter", "BottomRight",
		"CenterLeft", "CenterCenter", "CenterRight",
		"TopLeft", "TopCenter", "TopRight"
	};

	public Camera GUICamera;

	void Start()
	{
		Layout();
	}

	public void Layout()
	{
		if (GUICamera == null) return;
		for (int i = 0; i < _anchorNames.Length; ++i)
		{
			Transform anchor = transform.Find(_anchorNames[i]);
			if (anchor == null) continue;
			Vector3 edge = GUICamera.ScreenToWorldPoint(new Vector3(Screen.width * (i % 3) * 0.5f, Screen.height * (i / 3) * 0.5f, 0f));
			anchor.position = new Vector3(edge.x, edge.y, anchor.position.z);
		}
	}
}
