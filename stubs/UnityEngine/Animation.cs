// Stand-in of the Unity engine: Animation (legacy clips: time, speed, wrap modes, localPosition/localScale curves, events).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		internal List<AnimationClip> _clips = new List<AnimationClip>();
		internal List<string> _clipNames = new List<string>();
		[NonSerialized] List<AnimationState> _states;
		[NonSerialized] bool _autoPlayed;

		List<AnimationState> States
		{
			get
			{
				if (_states != null) return _states;
				_states = new List<AnimationState>();
				for (int i = 0; i < _clips.Count; i++) _states.Add(new AnimationState(_clips[i], _clipNames[i]));
				if (clip != null && !_clips.Contains(clip)) _states.Add(new AnimationState(clip, clip.name));
				return _states;
			}
		}

		public AnimationState this[string name] { get { return States.Find(s => s.name == name); } }

		public void AddClip(AnimationClip clip, string newName)
		{
			_clips.Add(clip);
			_clipNames.Add(newName);
			if (_states != null) _states.Add(new AnimationState(clip, newName));
		}

		public bool Play() { return clip != null && Play(clip.name); }

		// Like Unity's Play: stops the other clips, keeps this clip's time.
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null) return false;
			_autoPlayed = true;
			foreach (AnimationState s in States)
				if (s != state) { s.enabled = false; s._time = 0f; }
			state.enabled = true;
			Sample();
			return true;
		}

		public void Stop()
		{
			foreach (AnimationState s in States) { s.enabled = false; s._time = 0f; }
		}

		public void Rewind()
		{
			foreach (AnimationState s in States) s._time = 0f;
		}

		WrapMode Wrap(AnimationState s)
		{
			WrapMode w = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
			return w == WrapMode.Default ? WrapMode.Once : w;
		}

		public void Sample()
		{
			foreach (AnimationState s in States)
			{
				if (!s.enabled) continue;
				float len = s.clip.length, t = s._time;
				WrapMode w = Wrap(s);
				t = len <= 0f ? 0f : w == WrapMode.Loop ? Mathf.Repeat(t, len) : w == WrapMode.PingPong ? Mathf.PingPong(t, len) : Mathf.Clamp(t, 0f, len);
				foreach (AnimationClip.Curve c in s.clip._curves)
				{
					Transform target = c.path.Length == 0 ? transform : transform.Find(c.path);
					if (target == null) continue;
					int axis = c.property.EndsWith("x") ? 0 : c.property.EndsWith("y") ? 1 : 2;
					bool scale = c.property.Contains("Scale");
					Vector3 v = scale ? target.localScale : target.localPosition;
					v[axis] = c.curve.Evaluate(t);
					if (scale) target.localScale = v;
					else target.localPosition = v;
				}
			}
		}

		// Advances the playing clips; events fire as the time crosses them, in either direction.
		void Advance(float dt)
		{
			if (playAutomatically && !_autoPlayed && clip != null) Play();
			_autoPlayed = true;
			foreach (AnimationState s in States.ToArray())
			{
				if (!s.enabled || s.speed == 0f) continue;
				float len = s.clip.length, from = s._time, to = from + s.speed * dt;
				WrapMode w = Wrap(s);
				if (w == WrapMode.Loop && len > 0f)
				{
					for (; to >= len; from -= len, to -= len) Fire(s, from, len);
					for (; to < 0f; from += len, to += len) Fire(s, from, 0f);
				}
				s._time = to;
				Fire(s, from, to);
				if (w == WrapMode.Once && (to >= len || to <= 0f && s.speed < 0f))
				{
					s.enabled = false;
					s._time = 0f;
				}
			}
			Sample();
		}

		void Fire(AnimationState s, float from, float to)
		{
			foreach (AnimationEvent e in s.clip._events)
			{
				bool crossed = to >= from ? e.time > from && e.time <= to : e.time >= to && e.time < from;
				if (!crossed || _destroyed || !_gameObject.activeInHierarchy) continue;
				bool received = false;
				foreach (MonoBehaviour mb in GetComponents<MonoBehaviour>()) received |= mb.Send(e.functionName, e);
				if (!received) Debug.LogError("AnimationEvent '" + e.functionName + "' on animation '" + name + "' has no receiver!");
			}
		}

		internal static void UpdateAll(float dt)
		{
			foreach (GameObject go in EngineHost._gameObjects.ToArray())
			{
				Animation a = go.activeInHierarchy ? go.GetComponent<Animation>() : null;
				if (a != null && a._enabled) a.Advance(dt);
			}
		}
	}
}
