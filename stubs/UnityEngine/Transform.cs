// Stand-in of the Unity engine: Transform (hierarchy and local/world pose).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Vector3 _localPosition;
		internal Quaternion _localRotation = Quaternion.identity;
		internal Vector3 _localScale = Vector3.one;
		[NonSerialized] internal Transform _parent;
		[NonSerialized] internal readonly List<Transform> _children = new List<Transform>();

		#region Pose

		public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }
		public Vector3 localScale { get { return _localScale; } set { _localScale = value; } }

		public Vector3 position
		{
			get { return _parent != null ? _parent.TransformPoint(_localPosition) : _localPosition; }
			set { _localPosition = _parent != null ? _parent.InverseTransformPoint(value) : value; }
		}

		public Quaternion rotation
		{
			get { return _parent != null ? _parent.rotation * _localRotation : _localRotation; }
			set { _localRotation = Quaternion.Normalize(_parent != null ? Quaternion.Inverse(_parent.rotation) * value : value); }
		}

		public Vector3 lossyScale { get { return _parent != null ? Vector3.Scale(_parent.lossyScale, _localScale) : _localScale; } }

		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 position)
		{
			Vector3 v = _localPosition + _localRotation * Vector3.Scale(_localScale, position);
			return _parent != null ? _parent.TransformPoint(v) : v;
		}

		public Vector3 InverseTransformPoint(Vector3 position)
		{
			if (_parent != null) position = _parent.InverseTransformPoint(position);
			return Unscale(Quaternion.Inverse(_localRotation) * (position - _localPosition), _localScale);
		}

		internal static Vector3 Unscale(Vector3 v, Vector3 s)
		{
			return new Vector3(s.x != 0f ? v.x / s.x : 0f, s.y != 0f ? v.y / s.y : 0f, s.z != 0f ? v.z / s.z : 0f);
		}

		// Moves along the transform's own axes.
		public void Translate(Vector3 translation) { position += rotation * translation; }

		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up); }

		#endregion

		#region Hierarchy

		// The world pose stays; the object wakes or sleeps if its activity in the hierarchy changes.
		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (ReferenceEquals(value, _parent)) return;
				Vector3 pos = position, scale = lossyScale;
				Quaternion rot = rotation;
				bool before = _gameObject.activeInHierarchy;
				SetParentRaw(value);
				position = pos;
				rotation = rot;
				_localScale = value != null ? Unscale(scale, value.lossyScale) : scale;
				_gameObject.WakeOrSleep(before);
			}
		}

		internal void SetParentRaw(Transform parent)
		{
			if (_parent != null) _parent._children.Remove(this);
			_parent = parent;
			if (parent != null) parent._children.Add(this);
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while (t._parent != null) t = t._parent;
				return t;
			}
		}

		public int childCount { get { return _children.Count; } }

		public Transform GetChild(int index) { return _children[index]; }

		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				t = t._children.Find(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public Transform FindChild(string name) { return Find(name); }

		#endregion
	}
}
