// Stand-in of the Unity engine: AnimationState.
namespace UnityEngine
{
	public sealed class AnimationState
	{
		internal float _time;

		internal AnimationState(AnimationClip clip, string name)
		{
			this.clip = clip;
			this.name = name;
			wrapMode = clip.wrapMode;
			speed = 1f;
		}

		public AnimationClip clip { get; private set; }
		public string name { get; set; }
		public bool enabled { get; set; }
		public float speed { get; set; }
		public WrapMode wrapMode { get; set; }
		public float length { get { return clip.length; } }
		public float time { get { return _time; } set { _time = value; } }

		public float normalizedTime
		{
			get { return clip.length > 0f ? _time / clip.length : 0f; }
			set { _time = value * clip.length; }
		}
	}
}
