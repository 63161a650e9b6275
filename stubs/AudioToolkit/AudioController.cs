// Stand-in for the audio toolkit's AudioController. There is no audio device: it keeps track of what is playing.
// Each audio id plays at most once at a time, as an AudioObject on its own GameObject, until it is stopped or its
// object is destroyed (with the scene, or with the transform it was played at). Music is one id at a time and
// survives scene loads.
using System.Collections.Generic;
using UnityEngine;

public static class AudioController
{
	private static readonly Dictionary<string, AudioObject> _playing = new Dictionary<string, AudioObject>();
	private static AudioObject _music;

	public static AudioObject Play(string audioID)
	{
		return Play(audioID, null);
	}

	public static AudioObject Play(string audioID, Transform parent)
	{
		if (IsPlaying(audioID))
		{
			return _playing[audioID];
		}
		var go = new GameObject("AudioObject " + audioID);
		if (parent != null)
		{
			go.transform.parent = parent;
			go.transform.localPosition = Vector3.zero;
		}
		AudioObject audioObject = go.AddComponent<AudioObject>();
		audioObject.audioID = audioID;
		_playing[audioID] = audioObject;
		return audioObject;
	}

	public static AudioObject PlayMusic(string audioID)
	{
		return PlayMusic(audioID, 1f, 0f, 0f);
	}

	public static AudioObject PlayMusic(string audioID, float volume, float delay, float startTime)
	{
		if (_music && _music.audioID != audioID)
		{
			_music.Stop(0f);
		}
		_music = Play(audioID);
		_music.volume = volume;
		Object.DontDestroyOnLoad(_music.gameObject);
		return _music;
	}

	public static void Stop(string audioID)
	{
		Stop(audioID, 0f);
	}

	public static void Stop(string audioID, float fadeOut)
	{
		AudioObject audioObject;
		if (_playing.TryGetValue(audioID, out audioObject) && audioObject)
		{
			audioObject.Stop(fadeOut);
		}
	}

	public static bool IsPlaying(string audioID)
	{
		AudioObject audioObject;
		return _playing.TryGetValue(audioID, out audioObject) && audioObject && audioObject.IsPlaying();
	}
}
