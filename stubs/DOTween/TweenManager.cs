// Stand-in (small working replacement) for the DOTween library (DG.Tweening), written for this project's build; not the maker's code.
// Keeps the live top-level tweens and steps them from the stand-in engine's frame driver.

using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

namespace DG.Tweening
{
    internal static class TweenManager
    {
        private static readonly List<Tween> tweens = new List<Tween>();

        static TweenManager()
        {
            UnityEngine.Host.TweenUpdate += Update;
            UnityEngine.Host.OnReset += Clear;
        }

        internal static void Register(Tween t)
        {
            tweens.Add(t);
        }

        internal static void Unregister(Tween t)
        {
            tweens.Remove(t);
        }

        internal static Tween[] Live()
        {
            return tweens.FindAll(t => t.active && t.parentSequence == null).ToArray();
        }

        private static void Update(float scaledDt, float unscaledDt)
        {
            Exception first = null;
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.active || t.parentSequence != null) continue;
                try
                {
                    if (t.TargetDestroyed) t.DoKill();
                    else t.Step(t.isIndependentUpdate ? unscaledDt : scaledDt);
                }
                catch (Exception e)
                {
                    // Like the library's safe mode: the failing tween stops, the others go on.
                    t.active = false;
                    if (first == null) first = e;
                    else UnityEngine.Debug.LogException(e);
                }
            }
            tweens.RemoveAll(t => !t.active || t.parentSequence != null);
            if (first != null) ExceptionDispatchInfo.Capture(first).Throw();
        }

        private static void Clear()
        {
            foreach (Tween t in tweens)
            {
                t.active = false;
                t.isPlaying = false;
            }
            tweens.Clear();
        }
    }
}
