/*
 * Plays clips through the AudioSource on this object, adding one if none exists, at a random pitch
 * between minPitch and maxPitch.
 */
using UnityEngine;

public class SFXManager : SingletonMono<SFXManager>
{
	public void PlaySFXWithRandomPitch(AudioClip clip, float volume, float minPitch, float maxPitch, bool loop, bool stopPrevious)
	{
		AudioSource source = GetComponent<AudioSource>();
		if (source == null) source = gameObject.AddComponent<AudioSource>();
		if (stopPrevious) source.Stop();
		// Pitch belongs to the source, so it also retunes anything already playing on it.
		source.pitch = Random.Range(minPitch, maxPitch);
		source.loop = loop;
		if (loop)
		{
			source.clip = clip;
			source.volume = volume;
			source.Play();
		}
		else
		{
			source.PlayOneShot(clip, volume);
		}
	}
}
