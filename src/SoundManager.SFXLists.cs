/*
 * Finds a clip by name, searching sfxs first and then realTimeSFXs. The first match wins, so a
 * name in both lists returns the sfxs clip, and an unknown name returns null.
 */
using Sirenix.OdinInspector;
using System.Collections.Generic;
using UnityEngine;

public partial class SoundManager : SerializedMonoBehaviour {
    public List<AudioClip> sfxs;
    public List<AudioClip> realTimeSFXs;

    public AudioClip GetSFX (string id) {
        for (int i = 0; i < sfxs.Count; i++) {
            if (sfxs[i].name == id) {
                return sfxs[i];
            }
        }
        for (int i = 0; i < realTimeSFXs.Count; i++) {
            if (realTimeSFXs[i].name == id) {
                return realTimeSFXs[i];
            }
        }
        return null;
    }
}
