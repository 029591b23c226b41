// Stand-in (small working replacement) for the DOTween library (DG.Tweening), written for this project's build; not the maker's code.
// Control of a single tween: Kill, Complete, Restart, Pause, Play, queries and WaitForCompletion.
// Like the library, calls on a null tween do nothing, and tweens inside a sequence are controlled by the sequence.

using UnityEngine;

namespace DG.Tweening
{
    public static class TweenExtensions
    {
        private static bool Controllable(Tween t)
        {
            return t != null && t.active && t.parentSequence == null;
        }

        public static void Kill(this Tween t, bool complete = false)
        {
            if (!Controllable(t)) return;
            if (complete) t.DoComplete();
            t.DoKill();
        }

        public static void Restart(this Tween t, bool includeDelay = true)
        {
            if (!Controllable(t)) return;
            t.DoRewind(includeDelay);
            t.DoPlay();
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            if (Controllable(t)) t.DoPause();
            return t;
        }

        public static float Duration(this Tween t, bool includeLoops = true)
        {
            if (t == null) return 0f;
            return includeLoops ? (float)t.FullDuration : t.LoopDuration;
        }

        private sealed class TweenCompletionWait : CustomYieldInstruction
        {
            private readonly Tween tween;

            public override bool keepWaiting
            {
                get { return tween != null && tween.active && !tween.isComplete; }
            }
        }
    }
}
