/*
 * Spawns and tweens UI copies of the UICoin prefab under this object's RectTransform, counts
 * integers up inside a text label, and reorders selectable items in the hierarchy before a pick
 * animation. The single component registers itself as the static instance in Awake, so callers
 * such as UIFinish reach it without a reference. Positions taken from other RectTransforms are
 * converted through screen space by SwitchToRectTransform into this object's local space before
 * any tween targets them. When its DOTween sequence completes, each flown coin or object calls
 * UIFinish.instance?.GetTreasure and then destroys itself.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;
using TMPro;

public class UIEffects : MonoBehaviour
{
    public static UIEffects instance;
    public GameObject UICoin;
    
    private void Awake() => instance = this;

    [Button]
    public void FlyCoins(RectTransform startRect, RectTransform endRect, int coinsCount, float duration, Sprite customSprite = null, float midPoint = 0.1f, Vector3? middleOffset = null, float startOffset = 0, float manualRotation = 0)
        => StartCoroutine(LaunchCoinsCoroutine(startRect, endRect, coinsCount, duration, midPoint, customSprite, middleOffset, startOffset, manualRotation));
    
    /// <summary>
    /// Coins are launched one at a time, duration / 10 apart, so the launches span coinsCount *
    /// duration / 10 seconds; for example, 8 coins with duration 1 take 0.8 s to spawn.
    /// </summary>
    private IEnumerator LaunchCoinsCoroutine(RectTransform startRect, RectTransform endRect, int coinsCount, float duration, float midPoint, Sprite customSprite, Vector3? middleOffset, float startOffset, float manualRotation)
    {
        // Each call draws a fresh value in [-startOffset, startOffset], so with startOffset 0 it
        // always returns 0.
        float GetRandomStartOffset()
        {
            return Random.Range(-startOffset, startOffset);
        }
        
        // Both endpoints are computed once, before the loop, so every coin targets the same start
        // and end even if those rects move during the flight.
        Vector2 startRelativePos = SwitchToRectTransform(startRect, transform as RectTransform);
        Vector2 endRelativePos = SwitchToRectTransform(endRect, transform as RectTransform);
        for (int i = 0; i < coinsCount; i++)
        {
            RectTransform newCoin = Instantiate(UICoin, transform as RectTransform, true).transform as RectTransform;
            if (customSprite != null)
                newCoin.GetComponent<Image>().sprite = customSprite;
            // The jitter bounds are random on every call, so coins scatter around the start point;
            // when startOffset is 0, each coin sits exactly on startRelativePos.
            newCoin.anchoredPosition = new Vector2(
                 Random.Range(startRelativePos.x - GetRandomStartOffset(), startRelativePos.x + GetRandomStartOffset()),
                 Random.Range(startRelativePos.y - GetRandomStartOffset(), startRelativePos.y + GetRandomStartOffset()));
            // Any nonzero manualRotation fixes the angle; a value of 0 means a random whole-degree
            // angle from 0 to 359.
            if (manualRotation != 0)
                newCoin.eulerAngles = new Vector3(0, 0, manualRotation);
            else
                newCoin.eulerAngles = new Vector3(0, 0, Random.Range(0, 360));
            // With a given middleOffset, every coin bends through the same point relative to the
            // unjittered start. Otherwise one random factor in [midPoint/4, midPoint] scales the
            // screen size; for example, midPoint 0.1 on a 1080x1920 screen adds between (27, 48)
            // and (108, 192).
            Vector2 middlePos = middleOffset != null ? startRelativePos + (Vector2)middleOffset : newCoin.anchoredPosition + (new Vector2(Screen.width, Screen.height) * Random.Range(midPoint * 0.25f, midPoint));
            Sequence seq = DOTween.Sequence();
            seq.Append(newCoin.DOAnchorPos(middlePos, 0.4f * duration).SetEase(Ease.OutSine));
            // The two legs together last from 0.95 to 1.05 times the duration.
            seq.Append(newCoin.DOAnchorPos(endRelativePos, Random.Range(0.55f, 0.65f) * duration).SetEase(Ease.InSine));
            seq.OnComplete(() =>
            {
                // GetTreasure is called once per landed coin, so a burst of coins triggers it
                // coinsCount times.
                UIFinish.instance?.GetTreasure(null);
                Destroy(newCoin.gameObject);
            });
            yield return new WaitForSeconds(duration / 10f);
        }
    }
    
    public void FlyObject(RectTransform endRect, float duration, Sprite sprite, Vector2 startPos, float manualRotation = 0)
    {
        // This overload takes startPos as a world position, so unlike FlyCoins no start rect
        // conversion is needed.
        RectTransform newObject = Instantiate(UICoin, startPos, Quaternion.identity, transform as RectTransform).transform as RectTransform;
        if (sprite != null)
            newObject.GetComponent<Image>().sprite = sprite;
        if (manualRotation != 0)
            newObject.eulerAngles = new Vector3(0, 0, manualRotation);
        else
            newObject.eulerAngles = new Vector3(0, 0, Random.Range(0, 360));

        Vector2 endRelativePos = SwitchToRectTransform(endRect, transform as RectTransform);
        Sequence seq = DOTween.Sequence();
        seq.Append(newObject.DOAnchorPos(endRelativePos, duration).SetEase(Ease.OutSine));
        seq.OnComplete(() =>
        {
            UIFinish.instance?.GetTreasure(null);
            Destroy(newObject.gameObject);
        });
        
    }
    
    /// <summary>
    /// Returns the centre of `from` expressed as a local point of `to`. With a null camera in both
    /// calls, the mapping assumes a canvas whose world coordinates match screen pixels.
    /// </summary>
    public static Vector2 SwitchToRectTransform(RectTransform from, RectTransform to)
    {
        // This is the rect's centre in its own local space; for example, a width of 100 with pivot
        // x 0 gives xMin 0 and an x of 50, while pivot 0.5 gives 0.
        Vector2 fromPivotDerivedOffset = new Vector2(from.rect.width * 0.5f + from.rect.xMin, from.rect.height * 0.5f + from.rect.yMin);
        Vector2 screenP = RectTransformUtility.WorldToScreenPoint(null, from.TransformPoint(fromPivotDerivedOffset));
        Vector2 result;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(to, screenP, null, out result);
        return result;
    }

    public void TextCounter(TextMeshProUGUI text, int from, int to, float time = 1f, string additionalEndText = "", string additionalStartText = "")
    {
        StartCoroutine(TextCounterCoroutine(text, from, to, time, additionalEndText, additionalStartText));
    }

    /// <summary>
    /// Each integer from `from` to `to` inclusive is shown in turn. For example, 10 to 20 with time
    /// 1 makes 11 updates, each 0.1 s apart. When `to` is below `from`, the text is left untouched.
    /// </summary>
    private IEnumerator TextCounterCoroutine(TextMeshProUGUI text, int from, int to, float time = 1f, string additionalEndText = "", string additionalStartText = "")
    {
        for (int i = from; i <= to; i ++)
        {
            text.text = additionalStartText + i + additionalEndText;
            // Mathf.Max keeps the divisor at least 1, so when from equals to, the single value
            // waits the full time instead of dividing by zero.
            yield return new WaitForSeconds(time / Mathf.Max(1, to - from));
        }
    }

    public void PlayRandomItemsPickAnimation(List<UISelectableItem> animatedItems, System.Action onComplete = null, float pickAnimationMaxDelay = 0.5f, float addDurationPerItem = 0.5f, float pickAnimationMaxDuration = 2, Ease curve = Ease.InSine)
    {
        StartCoroutine(PlayRandomItemPickAnimationCoroutine(animatedItems, pickAnimationMaxDelay, addDurationPerItem, pickAnimationMaxDuration, curve, onComplete));
    }

    private IEnumerator PlayRandomItemPickAnimationCoroutine(List<UISelectableItem> animatedItems, float pickAnimationMaxDelay, float addDurationPerItem, float pickAnimationMaxDuration, Ease curve, System.Action onComplete)
    {
        // The first and last list entries are skipped as i values, though either can still be
        // moved as a swap target.
        for (int i = 1; i < animatedItems.Count-1; i ++)
        {
            yield return new WaitForSeconds(Random.Range(0, pickAnimationMaxDelay/4));
            // The integer overload excludes the maximum, so swapIndex is a valid list index.
            int swapIndex = Random.Range(0, animatedItems.Count);
            animatedItems[i].transform.SetSiblingIndex(swapIndex);
            animatedItems[swapIndex].transform.SetSiblingIndex(i);
        }
        // Only hierarchy order changes, not the list, so the element at the end of the list is
        // always the one animated. An empty list throws here.
        var tween = animatedItems[animatedItems.Count-1].PlayPickAnimation(curve);
        tween.OnComplete(() => onComplete?.Invoke());
    }
}
