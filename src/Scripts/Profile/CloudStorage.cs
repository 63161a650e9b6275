using System.IO;
using UnityEngine;

namespace TordeRel.CloudStorage
{
	// the game's files, by paths relative to Application.persistentDataPath
	public static class CloudStorage
	{
		public static bool FileExists(string path)
		{
			return File.Exists(_GetFullPath(path));
		}

		public static byte[] ReadAllBytes(string path)
		{
			return File.ReadAllBytes(_GetFullPath(path));
		}

		public static void WriteAllBytes(string path, byte[] bytes)
		{
			string fullPath = _GetFullPath(path);
			Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
			File.WriteAllBytes(fullPath, bytes);
		}

		public static void DeleteDirectory(string path)
		{
			string fullPath = _GetFullPath(path);
			if (Directory.Exists(fullPath)) {
				Directory.Delete(fullPath, true);
			}
		}

		private static string _GetFullPath(string path)
		{
			return Path.Combine(Application.persistentDataPath, path);
		}
	}
}
