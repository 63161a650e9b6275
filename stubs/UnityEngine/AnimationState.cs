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
			speed = 1f;
		}

		public AnimationClip clip { get; private set; }
		public string name { get; private set; }
		public bool enabled { get; set; }
		public float speed { get; set; }
		public WrapMode wrapMode { get; set; }

		public float normalizedTime
		{
			get { return clip.length > 0f ? _time / clip.length : 0f; }
			set { _time = value * clip.length; }
		}
	}
}
