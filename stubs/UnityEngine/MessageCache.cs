// Stand-in of the Unity engine: finds script message methods (any visibility, declared on the script or a base class).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class MessageCache
	{
		static readonly Dictionary<(Type, string, int), MethodInfo> _cache = new Dictionary<(Type, string, int), MethodInfo>();

		internal static MethodInfo Find(Type type, string name, int argCount)
		{
			var key = (type, name, argCount);
			MethodInfo found;
			if (_cache.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					int n = m.GetParameters().Length;
					if (m.Name == name && (argCount < 0 ? n <= 1 : n == argCount) && !m.IsGenericMethodDefinition) { found = m; break; }
				}
			_cache[key] = found;
			return found;
		}
	}
}
