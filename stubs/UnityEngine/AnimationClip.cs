// Stand-in of the Unity engine: AnimationClip (a length, events, and curves on local position or scale).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AnimationClip : Object
	{
		internal sealed class Curve
		{
			internal string path;
			internal string property;
			internal AnimationCurve curve;
		}

		internal readonly List<AnimationEvent> _events = new List<AnimationEvent>();
		internal readonly List<Curve> _curves = new List<Curve>();

		public bool legacy;
		public float length { get; set; }

		public void AddEvent(AnimationEvent evt)
		{
			_events.Add(evt);
			_events.Sort((a, b) => a.time.CompareTo(b.time));
		}

		// A curve on "localPosition.x|y|z" or "localScale.x|y|z" of the child at relativePath ("" = the animated object); lengthens the clip to its last key.
		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
		{
			_curves.RemoveAll(c => c.path == relativePath && c.property == propertyName);
			if (curve == null) return;
			_curves.Add(new Curve { path = relativePath, property = propertyName, curve = curve });
			foreach (Keyframe k in curve.keys) length = Math.Max(length, k.time);
		}
	}
}
