using UnityEngine;

[RequireComponent(typeof(tk2dTextMesh))]
public class LocalizedLabel : MonoBehaviour
{
	public string key;

	void Awake()
	{
		if (!string.IsNullOrEmpty(key))
		{
			tk2dTextMesh textMesh = GetComponent<tk2dTextMesh>();
			textMesh.text = Localizer.Text(key);
			textMesh.Commit();
		}
	}

	public string GetFormattedText(string text)
	{
		return text;
	}
}
