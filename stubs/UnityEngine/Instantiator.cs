// Stand-in of the Unity engine: Instantiate's deep copy of a GameObject (serialized fields copied, references inside the original remapped to the clone).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Instantiator
	{
		const BindingFlags Fields = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject clone = CreateTree(source, map);
			clone._activeSelf = false;
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map, 0);
			clone.name = source.name + "(Clone)";
			Transform ct = clone._transform, st = source._transform;
			ct._localPosition = position ?? st.position;
			ct._localRotation = rotation ?? st.rotation;
			clone._activeSelf = source._activeSelf;
			if (clone.activeInHierarchy) Lifecycle.Activate(clone);
			return map[original];
		}

		internal static void Deserialize(object target)
		{
			CopyFields(target, target, target.GetType(), new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance), 0);
		}

		static GameObject CreateTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name, false);
			map[source] = go;
			go.tag = source.tag;
			go.layer = source.layer;
			go.isStatic = source.isStatic;
			Transform st = source._transform, ct = go._transform;
			map[st] = ct;
			ct._localPosition = st._localPosition;
			ct._localRotation = st._localRotation;
			ct._localScale = st._localScale;
			foreach (Component c in source._components)
			{
				if (c is Transform || c._destroyed) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy._gameObject = go;
				go._components.Add(copy);
				if (copy is MonoBehaviour) EngineHost._behaviours.Add((MonoBehaviour)copy);
				map[c] = copy;
			}
			foreach (Transform child in st._children)
			{
				GameObject childCopy = CreateTree(child._gameObject, map);
				childCopy._transform.SetParentRaw(ct);
			}
			go._activeSelf = source._activeSelf;
			return go;
		}

		// Copies the serialized fields: those of engine classes, and the public or [SerializeField] ones of script classes.
		static void CopyFields(object source, object target, Type type, Dictionary<Object, Object> map, int depth)
		{
			for (Type t = type; t != typeof(object); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(Fields))
				{
					if (f.IsNotSerialized || f.IsInitOnly || !engine && !f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
					object copied;
					if (Copy(f.GetValue(source), f.FieldType, map, depth, engine, out copied)) f.SetValue(target, copied);
				}
			}
		}

		static bool Copy(object value, Type type, Dictionary<Object, Object> map, int depth, bool engine, out object result)
		{
			result = value;
			if (typeof(Delegate).IsAssignableFrom(type)) return false;
			if (typeof(Object).IsAssignableFrom(type))
			{
				Object mapped;
				if (value != null && map.TryGetValue((Object)value, out mapped)) result = mapped;
				return true;
			}
			if (type == typeof(string))
			{
				result = value ?? (engine ? null : "");
				return true;
			}
			if (type.IsPrimitive || type.IsEnum || type.IsValueType) return true;
			if (type.IsArray || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
				IList list = (IList)value;
				if (list == null)
				{
					result = engine ? null : type.IsArray ? Array.CreateInstance(element, 0) : Activator.CreateInstance(type);
					return true;
				}
				IList copy = type.IsArray ? Array.CreateInstance(element, list.Count) : (IList)Activator.CreateInstance(type);
				for (int i = 0; i < list.Count; i++)
				{
					object item;
					if (!Copy(list[i], element, map, depth + 1, engine, out item)) return false;
					if (type.IsArray) copy[i] = item;
					else copy.Add(item);
				}
				result = copy;
				return true;
			}
			if (type.IsDefined(typeof(SerializableAttribute), false) && !type.IsAbstract && !type.IsInterface)
			{
				if (depth > 7)
				{
					result = null;
					return true;
				}
				object fresh = type.GetConstructor(Fields & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null ? Activator.CreateInstance(type, true) : RuntimeHelpers.GetUninitializedObject(type);
				CopyFields(value ?? fresh, fresh, type, map, depth + 1);
				result = fresh;
				return true;
			}
			return engine;
		}
	}
}
