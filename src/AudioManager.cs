/*
 * Plays sound effects on one effects source, picked by clip name, list index or SoundType name,
 * and fades the music source back to its base volume. Awake stores the newest instance, which the
 * static PlaySFX(int) uses.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	public static AudioManager instance;

	// Music source; sfxSource plays the one-shot sounds.
	public AudioSource staticSource;

	public AudioSource sfxSource;

	public float baseMusicVolume = 1f;

	public float fadeTime = 1f;

	// Looked up by clip name, by index (PlaySFX(int)) or by SoundType name.
	public List<AudioClip> sounds;

	private void Awake()
	{
		instance = this;
	}

	public static void PlaySFX(int index)
	{
		instance.sfxSource.PlayOneShot(instance.sounds[index]);
	}

	public void PlaySFX(string clip, float volume)
	{
		this.Play(clip, volume, 1f);
	}

	public void Play(string clip, float volume, float pitch)
	{
		// The pitch stays on the source, so later sounds from it, PlaySFX(int) included, keep this
		// pitch until another Play sets it.
		this.sfxSource.pitch = pitch;
		this.sfxSource.PlayOneShot(this.sounds.Find(s => s.name == clip), volume);
	}

	public void PlaySound(SoundType type)
	{
		this.Play(type.ToString(), 1f, 1f);
	}

	public void FadeIntoBaseMusicVolume()
	{
		// Tweens the music volume from its current value to baseMusicVolume, for example from 0.2
		// to 1 over the default 1 second.
		DOTween.To(() => this.staticSource.volume, v => this.staticSource.volume = v, this.baseMusicVolume, this.fadeTime);
	}
}
