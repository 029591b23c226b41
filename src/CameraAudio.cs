using System.Collections.Generic;
using UnityEngine;

public class CameraAudio : MonoBehaviour
{
	public AudioSource[] audio;
	public List<AudioClip> clips = new List<AudioClip>();
	public GameObject explosion1EffectPrefab;

	// Plays the clip named key (random: any clip whose name starts with key) on its own source,
	// which the caller may place; null when there is no such clip.
	public AudioSource PlaySound(string key, bool random)
	{
		List<AudioClip> found = clips.FindAll(c => random ? c.name.StartsWith(key) : c.name == key);
		if (found.Count == 0) return null;
		AudioSource source = new GameObject("Sound " + key).AddComponent<AudioSource>();
		source.clip = found[Random.Range(0, found.Count)];
		source.Play();
		Destroy(source.gameObject, source.clip.length);
		return source;
	}
}
