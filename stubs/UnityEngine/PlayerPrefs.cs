// Stand-in of the Unity engine: PlayerPrefs (kept in a file in Application.persistentDataPath).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> _cache;

		static string FilePath { get { return Path.Combine(EngineHost.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (_cache != null) return _cache;
				_cache = new Dictionary<string, object>();
				if (!File.Exists(FilePath)) return _cache;
				foreach (string line in File.ReadAllLines(FilePath))
				{
					string[] f = line.Split('\t');
					if (f.Length != 3) continue;
					string key = Uri.UnescapeDataString(f[0]), value = Uri.UnescapeDataString(f[2]);
					_cache[key] = f[1] == "i" ? int.Parse(value, CultureInfo.InvariantCulture)
						: f[1] == "f" ? (object)float.Parse(value, CultureInfo.InvariantCulture) : value;
				}
				return _cache;
			}
		}

		static void Set(string key, object value)
		{
			Prefs[key] = value;
			Save();
		}

		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return Prefs.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key) { return Get(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> p in Prefs)
			{
				string type = p.Value is int ? "i" : p.Value is float ? "f" : "s";
				string value = Convert.ToString(p.Value, CultureInfo.InvariantCulture);
				lines.Add(Uri.EscapeDataString(p.Key) + "\t" + type + "\t" + Uri.EscapeDataString(value));
			}
			Directory.CreateDirectory(EngineHost.persistentDataPath);
			File.WriteAllLines(FilePath, lines);
		}
	}
}
