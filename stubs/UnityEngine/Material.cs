// Stand-in of the Unity engine: Material (properties are kept; nothing is drawn).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		readonly Dictionary<string, object> _props = new Dictionary<string, object>();

		internal Material() { }

		public Material(Material source)
		{
			name = source.name;
			_props = new Dictionary<string, object>(source._props);
		}

		T Get<T>(string name, T defaultValue)
		{
			object v;
			return _props.TryGetValue(name, out v) && v is T ? (T)v : defaultValue;
		}

		public Color color { get { return Get("_Color", Color.white); } set { _props["_Color"] = value; } }
		public Texture mainTexture { get { return Get<Texture>("_MainTex", null); } set { _props["_MainTex"] = value; } }
		public Vector2 mainTextureScale { get { return Get("_MainTex_Scale", Vector2.one); } set { _props["_MainTex_Scale"] = value; } }
		public void SetFloat(string propertyName, float value) { _props[propertyName] = value; }
		public float GetFloat(string propertyName) { return Get(propertyName, 0f); }
	}
}
