// Stand-in (small working replacement) for the DOTween library (DG.Tweening), written for this project's build; not the maker's code.
// Chainable settings (SetEase, SetLoops, SetDelay, ...), callbacks (OnComplete, ...) and the Sequence builders.

using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        // ------------------------------------------------------------------ settings

        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween
        {
            if (t != null) t.autoKill = autoKillOnCompletion;
            return t;
        }

        public static T SetId<T>(this T t, object objectId) where T : Tween
        {
            if (t != null) t.id = objectId;
            return t;
        }

        public static T SetId<T>(this T t, int intId) where T : Tween
        {
            if (t != null) t.intId = intId;
            return t;
        }

        public static T SetTarget<T>(this T t, object target) where T : Tween
        {
            if (t != null) t.target = target;
            return t;
        }

        /// <summary>Number of loops (-1 = forever), each starting again from the start.</summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            return SetLoops(t, loops, t == null ? LoopType.Restart : t.loopType);
        }

        /// <summary>Number of loops (-1 = forever) and how each loop starts.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (t == null) return null;
            if (loops == 0) loops = 1;
            if (loops < -1) loops = -1;
            if (t.parentSequence != null && loops < 0) loops = 1;
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null) t.easeType = ease;
            return t;
        }

        /// <summary>Ease with an overshoot (Back), or a number of flashes (Flash eases).</summary>
        public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween
        {
            if (t == null) return null;
            t.easeType = ease;
            t.easeOvershoot = overshoot;
            return t;
        }

        /// <summary>Ease with an amplitude and a period (Elastic eases).</summary>
        public static T SetEase<T>(this T t, Ease ease, float amplitude, float period) where T : Tween
        {
            if (t == null) return null;
            t.easeType = ease;
            t.easeOvershoot = amplitude;
            t.easePeriod = period;
            return t;
        }

        /// <summary>Waits this long before starting (and before reading the start values).</summary>
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (t == null) return null;
            t.delay = delay < 0f ? 0f : delay;
            t.delayElapsed = 0f;
            t.delayDone = t.delay <= 0f;
            return t;
        }

        /// <summary>The end value is an offset from the start value.</summary>
        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween
        {
            if (t != null && !t.started) t.isRelative = isRelative;
            return t;
        }

        /// <summary>true: the tween runs on unscaled time (ignores Time.timeScale).</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            if (t != null) t.isIndependentUpdate = isIndependentUpdate;
            return t;
        }

        // ------------------------------------------------------------------ From

        /// <summary>Plays from the given end value (applied at once) to the current value.</summary>
        public static T From<T>(this T t, bool isRelative = false) where T : Tweener
        {
            if (t != null && t.active && !t.started) t.MakeFrom(isRelative);
            return t;
        }

        /// <summary>Plays from the given value to the end value.</summary>
        public static TweenerCore<T> From<T>(this TweenerCore<T> t, T fromValue, bool setImmediately = true, bool isRelative = false)
        {
            if (t != null && t.active && !t.started) t.MakeFrom(fromValue, setImmediately, isRelative);
            return t;
        }

        /// <summary>For a fade (colour tween): plays from the given alpha to the end alpha.</summary>
        public static TweenerCore<Color> From(this TweenerCore<Color> t, float fromAlphaValue, bool setImmediately = true, bool isRelative = false)
        {
            if (t == null || !t.active || t.started) return t;
            Color c = t.getter();
            c.a = fromAlphaValue;
            if (isRelative) c.a = t.getter().a + fromAlphaValue;
            t.MakeFrom(c, setImmediately, false);
            return t;
        }

        // ------------------------------------------------------------------ callbacks

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null) t.onStart = action;
            return t;
        }

        public static T OnPlay<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null) t.onPlay = action;
            return t;
        }

        public static T OnPause<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null) t.onPause = action;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null) t.onUpdate = action;
            return t;
        }

        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null) t.onStepComplete = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null) t.onComplete = action;
            return t;
        }

        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null) t.onKill = action;
            return t;
        }

        // ------------------------------------------------------------------ sequences

        /// <summary>Adds the tween at the end of the sequence.</summary>
        public static Sequence Append(this Sequence s, Tween t)
        {
            if (s != null && s.active && !s.started) s.DoAppend(t);
            return s;
        }

        /// <summary>Adds the tween at the start, pushing everything else later.</summary>
        public static Sequence Prepend(this Sequence s, Tween t)
        {
            if (s != null && s.active && !s.started) s.DoPrepend(t);
            return s;
        }

        /// <summary>Adds the tween at the same time as the last appended or inserted element.</summary>
        public static Sequence Join(this Sequence s, Tween t)
        {
            if (s != null && s.active && !s.started) s.DoJoin(t);
            return s;
        }

        /// <summary>Adds the tween at the given time.</summary>
        public static Sequence Insert(this Sequence s, float atPosition, Tween t)
        {
            if (s != null && s.active && !s.started) s.DoInsert(atPosition, t);
            return s;
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            if (s != null && s.active && !s.started) s.DoAppendInterval(interval);
            return s;
        }

        public static Sequence PrependInterval(this Sequence s, float interval)
        {
            if (s != null && s.active && !s.started) s.DoPrependInterval(interval);
            return s;
        }

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
        {
            if (s != null && s.active && !s.started) s.DoAppendCallback(callback);
            return s;
        }

        public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback)
        {
            if (s != null && s.active && !s.started) s.DoInsertCallback(atPosition, callback);
            return s;
        }
    }
}
