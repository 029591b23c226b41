/*
 * Plays music and sound effects looked up by string key through three sources: one for music, one
 * for one-shots and one for a looping clip. All of them are gated by static on/off switches. Awake
 * turns every switch on when PlayerPrefs has no SoundsOn key yet, and otherwise reloads them with
 * LoadAudioSettings; SaveAudioSettings stores them back as 0 or 1. Setting musicOn, which both
 * paths in Awake do, also calls PlayerData.instance.save. PlayRapid keeps a single repeating
 * coroutine, ended by StopRapidPlay.
 */
using System.Collections;
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

[System.Serializable]
public partial class AudioHandler : SerializedMonoBehaviour {
    public static AudioHandler instance;
    public AudioMixer master;
    public static bool soundsOn;
    static bool _musicOn;
    public static bool musicOn {
        get { return _musicOn; }
        set {
            _musicOn = value;
            PlayerData.instance.save();
        }
    }

    public AudioSource musicSource, soundSource, soundLoopSource;
    public Dictionary<string, AudioClip> music, clips;

    Coroutine rapidPlayCoroutine;

    void Awake() {
        if (!PlayerPrefs.HasKey("SoundsOn"))
        {
            soundsOn = true;
            musicOn = true;
            XCalc.deactivate = false;
        }
        else
        {
            LoadAudioSettings();
        }
        


    }

    public void PlayClip(string clipKey) {
        if (soundsOn) {
            // Unlike the overload below, this indexes clips without a ContainsKey check, so an
            // unknown key throws KeyNotFoundException.
            soundSource.PlayOneShot(clips[clipKey]);
        }
    }

    public void PlayClip(string clipKey, float volume, float pitch = 1)
    {
        if (soundsOn && clips.ContainsKey(clipKey))
        {
            // Pitch is put back to 1 straight after queuing the clip, so other calls on
            // soundSource start from the default pitch.
            soundSource.pitch = pitch;
            soundSource.PlayOneShot(clips[clipKey], volume);
            soundSource.pitch = 1;

        }
    }
    public void LoadMusic(string musicKey)
    {
        // Comparing with the current clip keeps a repeated request from restarting the track; with
        // music off nothing changes, and an unknown key throws.
        if (musicSource.clip != music[musicKey] && musicOn)
        {
            musicSource.clip = music[musicKey];
            musicSource.Play();
        }
    }
    public void PlayClipLoop(string clipKey) {
        if (soundsOn && clips.ContainsKey(clipKey)) {
            soundLoopSource.clip = clips[clipKey];
            soundLoopSource.Play();
            
        }
    }

    /// <summary>
    /// Only the most recent coroutine is tracked, so a new call stops the loop already running.
    /// </summary>
    public void PlayRapid(string clipKey, float delay)
    {
        if(soundsOn && clips.ContainsKey(clipKey))
        {
            StopRapidPlay();
            rapidPlayCoroutine = StartCoroutine(RapidCoroutine(clips[clipKey], delay));
        }
    }

    IEnumerator RapidCoroutine(AudioClip clip, float delay)
    {
        while(true)
        {
            soundSource.PlayOneShot(clip);
            // Loops until stopped, playing the clip once per pass; a delay of 0.2 gives five plays
            // a second.
            yield return new WaitForSeconds(delay);
        }
    }

    public void StopRapidPlay()
    {
        if(rapidPlayCoroutine != null)
        {
            StopCoroutine(rapidPlayCoroutine);
        }
    }

    public void SaveAudioSettings()
    {

        PlayerPrefs.SetInt("SoundsOn", soundsOn ? 1 : 0);
        PlayerPrefs.SetInt("MusicOn", musicOn ? 1 : 0);
        if (XCalc.deactivate == true)
        {
            PlayerPrefs.SetInt("ControlDeactivate", 1);
        }
        else
        {
            PlayerPrefs.SetInt("ControlDeactivate", 0);
        }

    }

    public void LoadAudioSettings()
    {
        int soundsValue = PlayerPrefs.GetInt("SoundsOn", 1);
        soundsOn = (soundsValue == 1);

        int musicValue = PlayerPrefs.GetInt("MusicOn", 1);
        musicOn = (musicValue == 1);

        // Only a stored 1 changes XCalc.deactivate; a stored 0 or a missing key leaves whatever
        // value it already has.
        int ControlDeactivate = PlayerPrefs.GetInt("ControlDeactivate", 0);
        if (ControlDeactivate == 1)
        {
            XCalc.deactivate = true;
        }

    }

}
