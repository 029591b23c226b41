// Stand-in (small working replacement) for the DOTween library (DG.Tweening), written for this project's build; not the maker's code.
// The base of every tween: timing (delay, loops, yoyo), play state and callbacks.

using System;

namespace DG.Tweening
{
    public abstract class Tween
    {
        public int intId = -999;
        public object id;
        public float timeScale = 1f;
        public object target { get; internal set; }

        internal const double Epsilon = 1e-5d;

        internal float delay;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease easeType = Ease.OutQuad;
        internal float easeOvershoot = EaseMath.DefaultOvershoot;
        internal float easePeriod;
        internal bool isRelative;
        internal bool isIndependentUpdate;
        internal bool autoKill = true;

        internal bool active = true;
        internal bool isPlaying = true;
        internal bool isBackwards;
        internal bool started;
        internal bool isComplete;
        internal Sequence parentSequence;

        internal float delayElapsed;
        internal bool delayDone;
        internal double position;
        internal int completedLoops;

        internal TweenCallback onStart, onPlay, onPause, onUpdate, onStepComplete, onComplete, onKill;

        internal Tween()
        {
            TweenManager.Register(this);
        }

        internal abstract float LoopDuration { get; }

        internal double FullDuration
        {
            get
            {
                float ld = LoopDuration;
                if (ld <= 0f) return 0d;
                if (loops < 0) return double.PositiveInfinity;
                return (double)ld * loops;
            }
        }

        internal virtual void Startup() { }

        internal abstract void Render(float loopTime, int loopIndex);

        internal virtual void RewindRender()
        {
            if (started) Render(0f, 0);
        }

        internal bool TargetDestroyed
        {
            get { return target is UnityEngine.Object uo && uo == null; }
        }

        // ------------------------------------------------------------------ driving

        internal void Step(float dt)
        {
            if (!active || !isPlaying) return;
            double d = (double)dt * timeScale;
            if (!delayDone)
            {
                delayElapsed += (float)d;
                if (delayElapsed < delay - Epsilon) return;
                d = Math.Max(0d, delayElapsed - delay);
                delayElapsed = delay;
                delayDone = true;
            }
            GotoPosition(isBackwards ? position - d : position + d);
            if (!active) return;
            if (isBackwards && position <= 0d && started)
            {
                // Reaching the start while playing backwards only pauses here and fires no
                // callback; DOTween fires OnRewind in this case.
                isPlaying = false;
            }
            else if (isComplete)
            {
                if (autoKill) DoKill();
                else isPlaying = false;
            }
        }

        internal void GotoPosition(double to)
        {
            if (!active) return;
            if (!started)
            {
                started = true;
                Startup();
                if (!active) return;
                onStart?.Invoke();
                if (!active) return;
                onPlay?.Invoke();
                if (!active) return;
            }

            double full = FullDuration;
            float ld = LoopDuration;
            if (to < 0d) to = 0d;
            if (!double.IsInfinity(full) && to > full - Epsilon) to = full;
            double previous = position;
            position = to;

            int loopIndex;
            float local;
            int done;
            if (ld <= 0f)
            {
                loopIndex = 0;
                local = 0f;
                done = Math.Max(1, loops);
            }
            else
            {
                double q = to / ld;
                double rq = Math.Round(q);
                if (Math.Abs(q - rq) * ld < Epsilon) q = rq;
                double idx = Math.Floor(q);
                done = loops < 0 ? (int)Math.Min(idx, int.MaxValue) : (int)Math.Min(idx, loops);
                if (loops >= 0 && idx >= loops)
                {
                    loopIndex = loops - 1;
                    local = ld;
                }
                else
                {
                    local = (float)((q - idx) * ld);
                    loopIndex = (int)Math.Min(idx, int.MaxValue - 1);
                    if (local <= 0f && loopIndex > 0 && to > previous)
                    {
                        // Exactly on a loop boundary while going forward: show the end of the loop just done.
                        loopIndex--;
                        local = ld;
                    }
                }
            }

            float shown = local;
            if (loopType == LoopType.Yoyo && (loopIndex & 1) == 1) shown = ld - local;
            Render(shown, loopIndex);
            if (!active) return;

            onUpdate?.Invoke();
            if (!active) return;

            if (done > completedLoops)
            {
                completedLoops = done;
                onStepComplete?.Invoke();
                if (!active) return;
            }
            else
            {
                completedLoops = done;
            }

            bool atEnd = !double.IsInfinity(full) && to >= full;
            if (atEnd)
            {
                if (!isComplete)
                {
                    isComplete = true;
                    onComplete?.Invoke();
                }
            }
            else
            {
                isComplete = false;
            }
        }

        // ------------------------------------------------------------------ control

        internal void DoComplete()
        {
            if (!active) return;
            delayDone = true;
            delayElapsed = delay;
            // DOTween's Complete has no effect on a tween with infinite loops, while this stub
            // completes it anyway.
            if (loops < 0)
            {
                // Endless loops: show the end of the current loop and report completion.
                if (!started) GotoPosition(0d);
                if (!active) return;
                Render(loopType == LoopType.Yoyo && (completedLoops & 1) == 1 ? 0f : LoopDuration, completedLoops);
                if (!active) return;
                if (!isComplete)
                {
                    isComplete = true;
                    onComplete?.Invoke();
                }
                return;
            }
            GotoPosition(FullDuration);
        }

        internal void DoKill()
        {
            if (!active) return;
            active = false;
            isPlaying = false;
            KillChildren();
            onKill?.Invoke();
        }

        internal virtual void KillChildren() { }

        internal void DoRewind(bool includeDelay)
        {
            position = 0d;
            completedLoops = 0;
            isComplete = false;
            isBackwards = false;
            if (includeDelay)
            {
                delayElapsed = 0f;
                delayDone = delay <= 0f;
            }
            RewindRender();
        }

        internal void DoPlay()
        {
            if (!active || isPlaying) return;
            isPlaying = true;
            if (started) onPlay?.Invoke();
        }

        internal void DoPause()
        {
            if (!active || !isPlaying) return;
            isPlaying = false;
            onPause?.Invoke();
        }
    }

    public abstract class Tweener : Tween
    {
        internal float tweenDuration;

        internal Tweener() { }

        internal override float LoopDuration { get { return tweenDuration; } }
    }
}
