using System.Collections.Generic;
using System.IO;

public static class Cfg
{
	private static readonly Dictionary<string, string> _entries = new Dictionary<string, string>();

	internal static void Read(string path)
	{
		_entries.Clear();
		if (!File.Exists(path)) return;
		foreach (string rawLine in File.ReadAllLines(path))
		{
			string line = rawLine.Trim();
			int separator = line.IndexOf('=');
			if (line.StartsWith("#") || separator <= 0) continue;
			_entries[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
		}
	}

	public static bool Get(string key, ref bool value)
	{
		string entry;
		if (!_entries.TryGetValue(key, out entry)) return false;
		bool parsed;
		if (entry == "1" || entry == "0")
		{
			parsed = entry == "1";
		}
		else if (!bool.TryParse(entry, out parsed))
		{
			return false;
		}
		value = parsed;
		return true;
	}
}
