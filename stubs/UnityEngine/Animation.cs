// Stand-in of the Unity engine: Animation (legacy clips: time, speed, the Once and ClampForever wrap modes, localPosition/localScale curves, events).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		public AnimationClip clip;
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

		public void Sample()
		{
			foreach (AnimationState s in States)
			{
				if (!s.enabled) continue;
				float t = Mathf.Clamp(s._time, 0f, s.clip.length);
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

		// Advances the playing clips (the default clip plays automatically); events fire as the time crosses them, in either direction.
		// A clip stops and rewinds at its end unless its state is ClampForever.
		void Advance(float dt)
		{
			if (!_autoPlayed && clip != null) Play();
			_autoPlayed = true;
			foreach (AnimationState s in States.ToArray())
			{
				if (!s.enabled || s.speed == 0f) continue;
				float from = s._time, to = from + s.speed * dt;
				s._time = to;
				Fire(s, from, to);
				if (s.wrapMode != WrapMode.ClampForever && (to >= s.clip.length || to <= 0f && s.speed < 0f))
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
