/*
 * Plays audio through one persistent instance that owns three child sources: music, one-shot
 * effects and looped effects. Clips are looked up by string key in clips, so an unknown key
 * throws, and soundsOn gates every play method. currentClip records the last clip started, which
 * PlayClip uses to skip repeats and StopSound uses to decide whether to stop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

public partial class SoundManager : SerializedMonoBehaviour
{
	public static SoundManager instance;

	public bool soundsOn;

	private bool _musicOn;

	public AudioSource musicSource;

	public AudioSource soundSource;

	public AudioSource soundLoopSource;

	public string currentClip;

	public Dictionary<string, AudioClip> clips;

	private Coroutine rapidPlayCoroutine;

	public bool musicOn
	{
		get
		{
			return this._musicOn;
		}
		set
		{
			this._musicOn = value;
			this.musicSource.mute = !value;
		}
	}

	private void Awake()
	{
		// The first instance survives scene loads and takes its sources by child index 0, 1 and 2;
		// any later copy destroys its own GameObject.
		if (SoundManager.instance == null)
		{
			SoundManager.instance = this;
			global::UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
			this.musicSource = base.transform.GetChild(0).GetComponent<AudioSource>();
			this.soundSource = base.transform.GetChild(1).GetComponent<AudioSource>();
			this.soundLoopSource = base.transform.GetChild(2).GetComponent<AudioSource>();
			return;
		}
		global::UnityEngine.Object.Destroy(base.gameObject);
	}

	public void PlayClip(string clip)
	{
		// Repeats are dropped: PlayClip("Hit") twice plays once until currentClip changes. The
		// loop source is silenced by volume, not stopped.
		if (this.soundsOn && this.currentClip != clip)
		{
			this.soundLoopSource.volume = 0f;
			this.soundSource.volume = 1f;
			this.soundSource.PlayOneShot(this.clips[clip]);
			this.currentClip = clip;
		}
	}

	public void PlayClipLoop(string clip)
	{
		// The old loop stops even when sounds are off, and the one-shot source is silenced so only
		// the loop is heard.
		this.soundLoopSource.Stop();
		if (this.soundsOn)
		{
			this.soundSource.volume = 0f;
			this.soundLoopSource.volume = 1f;
			this.soundLoopSource.clip = this.clips[clip];
			this.soundLoopSource.Play();
			this.currentClip = clip;
		}
	}

	public void PlayRapid(string clip, float delay)
	{
		if (this.rapidPlayCoroutine != null)
		{
			base.StopCoroutine(this.rapidPlayCoroutine);
		}
		if (this.soundsOn)
		{
			this.rapidPlayCoroutine = base.StartCoroutine(this.RapidCoroutine(this.clips[clip], delay));
		}
	}

	private IEnumerator RapidCoroutine(AudioClip clip, float delay)
	{
		this.musicSource.volume = 0.25f;
		// Waits for the current sound to end, then plays the clip as the source's main clip so
		// isPlaying tracks it, with music at a quarter volume until it ends.
		while (this.soundSource.isPlaying)
		{
			yield return null;
		}
		this.soundSource.clip = clip;
		this.soundSource.Play();
		while (this.soundSource.isPlaying)
		{
			yield return null;
		}
		this.musicSource.volume = 1f;
		// The delay only keeps rapidPlayCoroutine set. The music is already restored before it.
		yield return new WaitForSeconds(delay);
		this.rapidPlayCoroutine = null;
		yield break;
	}

	public void StopRapidPlay()
	{
		if (this.rapidPlayCoroutine != null)
		{
			base.StopCoroutine(this.rapidPlayCoroutine);
			// Clearing currentClip lets PlayClip play the same clip again at once.
			this.currentClip = "";
			this.musicSource.volume = 1f;
			this.soundSource.Stop();
		}
	}

	public enum AudioList
	{
		OpenGift,
		GetNewSkin
	}

	public static void PlaySound(string id)
	{
		instance.PlaySFXReal(instance.GetSFX(id));
	}

	public static bool NoAd()
	{
		return Tools.GetBool(J.Save.adFree);
	}

	// Stores the shared audio settings (AudioHandler's) under the keys AudioHandler reads on the next start.
	public void SaveSoundState()
	{
		PlayerPrefs.SetInt("SoundsOn", AudioHandler.soundsOn ? 1 : 0);
		PlayerPrefs.SetInt("MusicOn", AudioHandler.musicOn ? 1 : 0);
		PlayerPrefs.Save();
	}

	public void PlaySFXReal(AudioClip clip)
	{
		if (soundsOn)
			soundSource.PlayOneShot(clip);
	}

	// Stops the sound only while it is the one playing.
	public void StopSound(AudioList sound)
	{
		// The enum name is the clip key, so AudioList.OpenGift matches a currentClip of
		// "OpenGift".
		if (currentClip != sound.ToString())
			return;
		soundSource.Stop();
		soundLoopSource.Stop();
		currentClip = "";
	}
}
