// Stand-in of the Unity engine: number formatting of the vector types.
using System.Globalization;

namespace UnityEngine
{
	internal static class Vec
	{
		internal static string F(float f) { return f.ToString("F1", CultureInfo.InvariantCulture); }
	}
}
