// Stand-in for the audio toolkit's AudioObject: one playing audio id (nothing is heard, there is no audio device).
using UnityEngine;

public class AudioObject : MonoBehaviour
{
	public string audioID;
	public float volume = 1f;

	private bool _stopped;

	public bool IsPlaying()
	{
		return !_stopped;
	}

	/// <summary>Stops at once (the fade-out would only be heard) and removes the object.</summary>
	public void Stop(float fadeOut)
	{
		_stopped = true;
		Destroy(gameObject);
	}
}
