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

        /// <summary>Stops and forgets the tween; with complete = true it first jumps to its end (firing OnComplete).</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (!Controllable(t)) return;
            if (complete) t.DoComplete();
            t.DoKill();
        }

        /// <summary>Jumps to the end (firing OnComplete); an auto-kill tween is then killed.</summary>
        public static void Complete(this Tween t)
        {
            if (!Controllable(t)) return;
            t.DoComplete();
            if (t.active && t.autoKill) t.DoKill();
        }

        /// <summary>Goes back to the start (start values shown again) and plays.</summary>
        public static void Restart(this Tween t, bool includeDelay = true)
        {
            if (!Controllable(t)) return;
            t.DoRewind(includeDelay);
            t.DoPlay();
        }

        /// <summary>Goes back to the start and pauses.</summary>
        public static void Rewind(this Tween t, bool includeDelay = true)
        {
            if (!Controllable(t)) return;
            t.DoRewind(includeDelay);
            t.DoPause();
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            if (Controllable(t)) t.DoPause();
            return t;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            if (Controllable(t)) t.DoPlay();
            return t;
        }

        public static void PlayForward(this Tween t)
        {
            if (!Controllable(t)) return;
            t.isBackwards = false;
            t.DoPlay();
        }

        public static void PlayBackwards(this Tween t)
        {
            if (!Controllable(t)) return;
            t.isBackwards = true;
            t.DoPlay();
        }

        public static void TogglePause(this Tween t)
        {
            if (!Controllable(t)) return;
            if (t.isPlaying) t.DoPause();
            else t.DoPlay();
        }

        /// <summary>False once the tween was killed (or completed with auto-kill).</summary>
        public static bool IsActive(this Tween t)
        {
            return t != null && t.active;
        }

        public static bool IsPlaying(this Tween t)
        {
            return t != null && t.active && t.isPlaying;
        }

        public static bool IsComplete(this Tween t)
        {
            return t != null && t.active && t.isComplete;
        }

        /// <summary>Length in seconds without the delay (one loop, or all loops; infinite for endless loops).</summary>
        public static float Duration(this Tween t, bool includeLoops = true)
        {
            if (t == null) return 0f;
            return includeLoops ? (float)t.FullDuration : t.LoopDuration;
        }

        /// <summary>Time played so far without the delay (all loops, or inside the current loop).</summary>
        public static float Elapsed(this Tween t, bool includeLoops = true)
        {
            if (t == null) return 0f;
            if (includeLoops) return (float)t.position;
            float ld = t.LoopDuration;
            if (ld <= 0f) return 0f;
            double inLoop = t.position - System.Math.Floor(t.position / ld) * ld;
            if (inLoop <= 0d && t.position > 0d) inLoop = ld;
            return (float)inLoop;
        }

        /// <summary>For coroutines: waits until the tween completes or is killed.</summary>
        public static CustomYieldInstruction WaitForCompletion(this Tween t)
        {
            return new TweenCompletionWait(t);
        }

        private sealed class TweenCompletionWait : CustomYieldInstruction
        {
            private readonly Tween tween;

            internal TweenCompletionWait(Tween tween)
            {
                this.tween = tween;
            }

            public override bool keepWaiting
            {
                get { return tween != null && tween.active && !tween.isComplete; }
            }
        }
    }
}
