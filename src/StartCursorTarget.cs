/*
 * Registers itself as the static instance and, from Start, fades the click-animation group to full
 * opacity over half a second; the completion callback makes the group's Rigidbody2D dynamic and
 * calls Restart on the sequence.
 */
using DG.Tweening;
using HyperCasual.Core;
using UnityEngine;

public class StartCursorTarget : MonoBehaviour
{
    public static StartCursorTarget instance;
    public CanvasGroup clickAnimationGroup;
    public GameObject targetToHead;
    public RectTransform cursorGuide;

    public void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    public void Start()
    {
        ClickAnimatation();
    }

    public void ClickAnimatation()
    {
        var sequence = DOTween.Sequence();
        sequence.Append(clickAnimationGroup.DOFade(1, .5f));

        sequence.OnComplete(() =>
        {
            clickAnimationGroup.GetComponent<Rigidbody2D>().isKinematic = false;
            sequence.Restart();
        });
    }


}
