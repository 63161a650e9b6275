// Stand-in of the Unity engine: LayerMask (the project's layer table).
using System;

namespace UnityEngine
{
	public struct LayerMask
	{
		static readonly string[] _names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "GUI" };

		int _mask;

		public int value { get { return _mask; } set { _mask = value; } }

		public static implicit operator int(LayerMask mask) { return mask._mask; }
		public static implicit operator LayerMask(int intVal) { return new LayerMask { _mask = intVal }; }

		public static int NameToLayer(string layerName) { return layerName == null ? -1 : Array.IndexOf(_names, layerName); }

		public static string LayerToName(int layer) { return layer >= 0 && layer < _names.Length ? _names[layer] ?? "" : ""; }
	}
}
