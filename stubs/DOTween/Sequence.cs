// Stand-in (small working replacement) for the DOTween library (DG.Tweening), written for this project's build; not the maker's code.
// A timeline of tweens, intervals and callbacks that plays as one tween.

using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        private sealed class Item
        {
            internal double start;
            internal Tween tween;
            internal TweenCallback callback;
            internal bool fired;
        }

        private readonly List<Item> items = new List<Item>();
        private double explicitEnd;
        private double lastStart;
        private double lastLocal = -1d;
        private int lastLoop;

        internal Sequence() { }

        internal override float LoopDuration
        {
            get
            {
                double end = explicitEnd;
                foreach (Item it in items)
                    if (it.tween != null) end = Math.Max(end, it.start + Span(it.tween));
                return (float)end;
            }
        }

        private static double Span(Tween t)
        {
            return t.delay + t.FullDuration;
        }

        // ------------------------------------------------------------------ building

        internal void AddTween(Tween t, double at)
        {
            if (t == null || !t.active || t.parentSequence != null || t == this) return;
            t.parentSequence = this;
            t.isPlaying = true;
            if (t.loops < 0) t.loops = 1;
            TweenManager.Unregister(t);
            Place(new Item { start = at, tween = t });
        }

        internal void AddCallback(TweenCallback callback, double at)
        {
            if (callback == null) return;
            Place(new Item { start = at, callback = callback });
            explicitEnd = Math.Max(explicitEnd, at);
        }

        private void Place(Item item)
        {
            int i = items.Count;
            while (i > 0 && items[i - 1].start > item.start) i--;
            items.Insert(i, item);
        }

        internal void DoAppend(Tween t)
        {
            double at = LoopDuration;
            lastStart = at;
            AddTween(t, at);
        }

        internal void DoJoin(Tween t)
        {
            AddTween(t, lastStart);
        }

        internal void DoInsert(float at, Tween t)
        {
            lastStart = Math.Max(0d, at);
            AddTween(t, lastStart);
        }

        internal void DoAppendInterval(float interval)
        {
            double at = LoopDuration;
            lastStart = at;
            explicitEnd = at + Math.Max(0f, interval);
        }

        internal void DoAppendCallback(TweenCallback callback)
        {
            double at = LoopDuration;
            lastStart = at;
            AddCallback(callback, at);
        }

        internal bool ContainsTarget(object target)
        {
            foreach (Item it in items)
            {
                if (it.tween == null) continue;
                if (it.tween.target != null && ReferenceEquals(it.tween.target, target)) return true;
                if (it.tween is Sequence s && s.ContainsTarget(target)) return true;
            }
            return false;
        }

        // ------------------------------------------------------------------ playing

        internal override void Render(float loopTime, int loopIndex)
        {
            if (loopIndex != lastLoop)
            {
                if (loopType == LoopType.Yoyo)
                {
                    // Finish the previous pass in its own direction before turning round.
                    RenderTo((lastLoop & 1) == 1 ? 0d : LoopDuration);
                }
                else
                {
                    RenderTo(LoopDuration);
                    if (!active) return;
                    RewindChildren();
                    lastLocal = -1d;
                }
                lastLoop = loopIndex;
                if (!active) return;
            }
            RenderTo(loopTime);
        }

        private void RenderTo(double to)
        {
            double from = lastLocal;
            lastLocal = to;
            if (to >= from)
            {
                for (int i = 0; i < items.Count && active; i++)
                {
                    Item it = items[i];
                    if (it.callback != null)
                    {
                        if (!it.fired && it.start <= to + Epsilon)
                        {
                            it.fired = true;
                            it.callback();
                        }
                        continue;
                    }
                    Tween t = it.tween;
                    if (!t.active) continue;
                    double childTime = to - it.start - t.delay;
                    if (childTime < -Epsilon) continue;
                    double childFull = t.FullDuration;
                    if (t.isComplete && childTime >= childFull) continue;
                    t.GotoPosition(Math.Max(0d, childTime));
                }
            }
            else
            {
                for (int i = items.Count - 1; i >= 0 && active; i--)
                {
                    Item it = items[i];
                    if (it.callback != null)
                    {
                        if (it.fired && it.start > to + Epsilon) it.fired = false;
                        continue;
                    }
                    Tween t = it.tween;
                    if (!t.active || !t.started) continue;
                    double childTime = Math.Max(0d, to - it.start - t.delay);
                    if (t.position <= 0d && childTime <= 0d) continue;
                    double childFull = t.FullDuration;
                    if (t.isComplete && childTime >= childFull) continue;
                    t.GotoPosition(childTime);
                }
            }
        }

        private void RewindChildren()
        {
            for (int i = items.Count - 1; i >= 0; i--)
            {
                Item it = items[i];
                if (it.callback != null)
                {
                    it.fired = false;
                    continue;
                }
                if (it.tween.active && it.tween.started) it.tween.DoRewind(true);
            }
        }

        internal override void RewindRender()
        {
            RewindChildren();
            lastLocal = -1d;
            lastLoop = 0;
        }

        internal override void KillChildren()
        {
            foreach (Item it in items)
                if (it.tween != null) it.tween.DoKill();
        }
    }
}
