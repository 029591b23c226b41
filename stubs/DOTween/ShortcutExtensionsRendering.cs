// Stand-in (small working replacement) for the DOTween library (DG.Tweening), written for this project's build; not the maker's code.
// Shortcut tweens on Material (colour and fade).

using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensionsRendering
    {

        public static TweenerCore<Color> DOColor(this Material target, Color endValue, string property, float duration)
        {
            return ShortcutExtensions.Targeted(
                DOTween.To(() => target.GetColor(property), c => target.SetColor(property, c), endValue, duration), target, false);
        }

        public static TweenerCore<Color> DOFade(this Material target, float endValue, float duration)
        {
            return ShortcutExtensions.FadeAlpha(() => target.color, c => target.color = c, endValue, duration, target);
        }
    }
}
