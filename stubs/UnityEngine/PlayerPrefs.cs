// Stand-in of the Unity engine: PlayerPrefs (int values, kept in a file in Application.persistentDataPath).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> _cache;

		static string FilePath { get { return Path.Combine(EngineHost.persistentDataPath, "PlayerPrefs.txt"); } }

		// One "key<TAB>value" line a preference.
		static Dictionary<string, int> Prefs
		{
			get
			{
				if (_cache != null) return _cache;
				_cache = new Dictionary<string, int>();
				if (!File.Exists(FilePath)) return _cache;
				foreach (string line in File.ReadAllLines(FilePath))
				{
					string[] f = line.Split('\t');
					_cache[Uri.UnescapeDataString(f[0])] = int.Parse(f[1], CultureInfo.InvariantCulture);
				}
				return _cache;
			}
		}

		public static void SetInt(string key, int value)
		{
			Prefs[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> p in Prefs) lines.Add(Uri.EscapeDataString(p.Key) + "\t" + p.Value.ToString(CultureInfo.InvariantCulture));
			Directory.CreateDirectory(EngineHost.persistentDataPath);
			File.WriteAllLines(FilePath, lines);
		}

		public static int GetInt(string key, int defaultValue)
		{
			int v;
			return Prefs.TryGetValue(key, out v) ? v : defaultValue;
		}
	}
}
