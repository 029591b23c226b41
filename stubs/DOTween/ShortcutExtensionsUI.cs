// Stand-in (small working replacement) for the DOTween library (DG.Tweening), written for this project's build; not the maker's code.
// Shortcut tweens on UI: RectTransform anchored position and jumps, CanvasGroup and Graphic fades
// (Image, Text, TextMeshPro text), Slider value.

using System;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensionsUI
    {
        public static TweenerCore<Vector2> DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return ShortcutExtensions.Targeted(
                DOTween.To(() => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration), target, snapping);
        }

        public static TweenerCore<float> DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return ShortcutExtensions.Targeted(DOTween.To(() => target.anchoredPosition.y, v =>
            {
                Vector2 p = target.anchoredPosition;
                p.y = v;
                target.anchoredPosition = p;
            }, endValue, duration), target, snapping);
        }

        public static Sequence DOJumpAnchorPos(this RectTransform target, Vector2 endValue, float jumpPower, int numJumps, float duration,
            bool snapping = false)
        {
            if (numJumps < 1) numJumps = 1;
            Vector2 start = Vector2.zero;
            TweenerCore<float> jump = ShortcutExtensions.Driver(duration, r =>
            {
                Vector2 p = start + (endValue - start) * r;
                double hop = Math.Min(1d, Math.Max(0d, r)) * numJumps;
                double f = hop - Math.Floor(hop);
                p.y += (float)(4d * f * (1d - f)) * jumpPower;
                if (snapping) p = new Vector2((float)Math.Round(p.x), (float)Math.Round(p.y));
                target.anchoredPosition = p;
            });
            jump.easeType = Ease.Linear;
            jump.onStartup = tw => { start = target.anchoredPosition; };
            jump.target = target;
            Sequence s = DOTween.Sequence();
            s.DoAppend(jump);
            s.target = target;
            return s;
        }

        public static TweenerCore<float> DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return ShortcutExtensions.Targeted(DOTween.To(() => target.alpha, v => target.alpha = v, endValue, duration), target, false);
        }

        public static TweenerCore<Color> DOFade(this Graphic target, float endValue, float duration)
        {
            return ShortcutExtensions.FadeAlpha(() => target.color, c => target.color = c, endValue, duration, target);
        }

        public static TweenerCore<Color> DOColor(this Graphic target, Color endValue, float duration)
        {
            return ShortcutExtensions.Targeted(DOTween.To(() => target.color, c => target.color = c, endValue, duration), target, false);
        }

        public static TweenerCore<float> DOValue(this Slider target, float endValue, float duration, bool snapping = false)
        {
            return ShortcutExtensions.Targeted(DOTween.To(() => target.value, v => target.value = v, endValue, duration), target, snapping);
        }
    }
}
