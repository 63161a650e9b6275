using UnityEngine;

public class MessageBox : MonoBehaviour
{
	public tk2dTextMesh textMesh;

	public string text
	{
		set
		{
			if (textMesh == null)
			{
				textMesh = GetComponentInChildren<tk2dTextMesh>();
			}
			string pages = value.Replace("|", "\n\n");
			LocalizedLabel label = textMesh.GetComponent<LocalizedLabel>();
			textMesh.text = label != null ? label.GetFormattedText(pages) : pages;
			textMesh.Commit();
		}
	}
}
