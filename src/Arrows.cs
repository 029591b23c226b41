/*
 * Pulses each arrow material's alpha forever with DOTween yoyo loops, offsetting each start by
 * delay so the pulse travels along the list.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

public class Arrows : MonoBehaviour
{
    public bool revers;
    public float minAlpha = 0.2f, maxAlpha = 0.75f;
    public float duration = 1;
    public float delay;
    public List<MeshRenderer> arrows;

    private void Start()
    {
        if (revers)
        {
            for (int i = arrows.Count - 1; i >= 0; i--)
            {
                // Reversed order: with 3 arrows and delay 0.5, arrows 2, 1 and 0 start after 0,
                // 0.5 and 1 seconds.
                arrows[i].material.DOFade(1-minAlpha, duration).From(1-maxAlpha).SetDelay(delay*(arrows.Count - 1 - i)).SetLoops(-1, LoopType.Yoyo);
            }
        }
        else
        {
            for (int i = 0; i < arrows.Count; i++)
            {
                arrows[i].material.DOFade(1-minAlpha, duration).From(1-maxAlpha).SetDelay(delay*i).SetLoops(-1, LoopType.Yoyo);
            }    
        }
    }
}
