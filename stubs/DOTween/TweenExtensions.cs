// Stand-in (small working replacement) for the DOTween library (DG.Tweening), written for this project's build; not the maker's code.
// Control of a single tween: Kill, Restart, Pause and Duration.
// Like the library, calls on a null tween do nothing, and tweens inside a sequence are controlled by the sequence.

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
    }
}
