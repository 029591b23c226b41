/*
 * Plays a sound effect after a delay: a coroutine waits the given seconds in unscaled real time,
 * then hands the clip to the sound manager.
 */
using Sirenix.OdinInspector;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class AudioHandler : SerializedMonoBehaviour {
    public void Play (AudioClip clip, float time = 0) {
        StartCoroutine (StartClip (clip, time));
    }

    IEnumerator StartClip (AudioClip clip, float time) {
        yield return new WaitForSecondsRealtime (time);
        SoundManager.instance.PlaySFXReal (clip);
    }
}
