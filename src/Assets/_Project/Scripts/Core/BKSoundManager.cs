/*
 * Plays each sound through a new AudioSource added to this object. Each source is tracked by id so
 * it can later be stopped and destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

class BKSoundManager : MonoBehaviour
{
	private Dictionary<int, AudioSource>	_playing = new Dictionary<int, AudioSource>();
	private int								_nextId = 100;
	
	internal int PlaySoundWithName(string a_name, bool a_loop = false, int a_id = -1)
	{
		// Automatic ids count up from 100. Passing an id that is already in use stops that sound
		// first, so the new sound takes its place.
		int id = (a_id == -1) ? _nextId++ : a_id;
		StopSoundById(id);
		AudioSource source = gameObject.AddComponent<AudioSource>();
		source.clip = Resources.Load<AudioClip>("Sounds/" + a_name);
		source.loop = a_loop;
		source.Play();
		_playing[id] = source;
		return id;
	}
	
	internal int PlayMusicWithName(string a_name, bool a_loop, bool a_fadeIn, bool a_crossFade)
	{
		return PlaySoundWithName(a_name, a_loop);
	}
	
	internal bool StopMusicOnChannel(int a_channel, bool a_fadeOut)
	{
		return StopSoloSoundWithId(a_channel);
	}
	
	internal void StopSoundById(int a_id)
	{
		StopSoloSoundWithId(a_id);
	}
	
	internal bool StopSoloSoundWithId(int a_id)
	{
		if (!_playing.ContainsKey(a_id))
			return false;
		_playing[a_id].Stop();
		Destroy(_playing[a_id]);
		// Returns false for an unknown id, otherwise true once the entry has been removed.
		return _playing.Remove(a_id);
	}
}
