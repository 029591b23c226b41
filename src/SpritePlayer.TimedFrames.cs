/*
 * Shows a timed sequence of sprites on one Image. Each step sets its sprite, waits its time, then
 * starts a new coroutine for the next index, and the image is cleared after the last step.
 */
using Sirenix.OdinInspector;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class SpritePlayer : MonoBehaviour {
    public Image img;
    public List<SpriteAndTime> spriteAndTimes;

    public void Play () {
        StartCoroutine (Play (0));
    }

    IEnumerator Play (int idx) {
        img.sprite = spriteAndTimes[idx].sprite;
        yield return new WaitForSeconds (spriteAndTimes[idx].time);
        if (++idx < spriteAndTimes.Count) {
            StartCoroutine (Play (idx));
        } else {
            img.sprite = null;
        }
    }
}
