using System.Text;
using UnityEngine;

[RequireComponent(typeof(tk2dTextMesh))]
public class LocalizedLabel : MonoBehaviour
{
	public string key;
	public int maxCharsPerLine;

	void Awake()
	{
		if (!string.IsNullOrEmpty(key))
		{
			tk2dTextMesh textMesh = GetComponent<tk2dTextMesh>();
			textMesh.text = GetFormattedText(Localizer.Text(key));
			textMesh.Commit();
		}
	}

	public string GetFormattedText(string text)
	{
		if (maxCharsPerLine <= 0) return text;
		var result = new StringBuilder();
		string[] lines = text.Split('\n');
		for (int i = 0; i < lines.Length; ++i)
		{
			if (i > 0) result.Append('\n');
			int lineLength = 0;
			foreach (string word in lines[i].Split(' '))
			{
				if (lineLength > 0 && lineLength + 1 + word.Length > maxCharsPerLine)
				{
					result.Append('\n');
					lineLength = 0;
				}
				else if (lineLength > 0)
				{
					result.Append(' ');
					lineLength++;
				}
				result.Append(word);
				lineLength += word.Length;
			}
		}
		return result.ToString();
	}
}
