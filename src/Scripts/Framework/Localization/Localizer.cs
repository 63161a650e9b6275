using System.Collections.Generic;
using UnityEngine;

public static class Localizer
{
	private const string _resourceName = "Localization";

	private static Dictionary<string, string> _texts;

	public static string Text(string key)
	{
		if (_texts == null)
		{
			_texts = _Load();
		}
		string text;
		if (_texts.TryGetValue(key, out text))
		{
			return text;
		}
		Debug.LogWarning("Localizer: no text for '" + key + "'");
		return key;
	}

	private static Dictionary<string, string> _Load()
	{
		var texts = new Dictionary<string, string>();
		TextAsset asset = Resources.Load<TextAsset>(_resourceName);
		if (asset == null)
		{
			Debug.LogError("Localizer: resource '" + _resourceName + "' not found");
			return texts;
		}
		foreach (string rawLine in asset.text.Split('\n'))
		{
			string line = rawLine.TrimEnd('\r');
			int tab = line.IndexOf('\t');
			if (line.StartsWith("#") || tab <= 0) continue;
			texts[line.Substring(0, tab)] = line.Substring(tab + 1);
		}
		return texts;
	}
}
