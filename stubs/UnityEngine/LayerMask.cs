// Stand-in of the Unity engine: LayerMask (the project's layer table).
using System;

namespace UnityEngine
{
	public struct LayerMask
	{
		static readonly string[] _names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "GUI" };

		public static int NameToLayer(string layerName) { return layerName == null ? -1 : Array.IndexOf(_names, layerName); }
	}
}
