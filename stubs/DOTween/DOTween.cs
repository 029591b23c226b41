// Stand-in (small working replacement) for the DOTween library (DG.Tweening), written for this project's build; not the maker's code.
// The static entry points: DOTween.To / Sequence / Kill and DOVirtual.

using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        /// <summary>
        /// In this stub the result is a one-parameter TweenerCore&lt;float&gt;, unlike DOTween,
        /// whose To returns TweenerCore&lt;float, float, FloatOptions&gt;.
        /// </summary>
        public static TweenerCore<float> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return new TweenerCore<float>(getter, setter, endValue, duration, Ops.Float);
        }

        public static TweenerCore<Vector2> To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            return new TweenerCore<Vector2>(getter, setter, endValue, duration, Ops.Vector2);
        }

        public static TweenerCore<Vector3> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return new TweenerCore<Vector3>(getter, setter, endValue, duration, Ops.Vector3);
        }

        public static TweenerCore<Color> To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return new TweenerCore<Color>(getter, setter, endValue, duration, Ops.Color);
        }

        internal static TweenerCore<Quaternion> To(DOGetter<Quaternion> getter, DOSetter<Quaternion> setter, Quaternion endValue, float duration)
        {
            return new TweenerCore<Quaternion>(getter, setter, endValue, duration, Ops.Quaternion);
        }

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        public static int Kill(object targetOrId, bool complete = false)
        {
            if (targetOrId == null) return 0;
            int n = 0;
            foreach (Tween t in TweenManager.Live())
            {
                if (!t.active || !Matches(t, targetOrId)) continue;
                if (complete) t.DoComplete();
                t.DoKill();
                n++;
            }
            return n;
        }

        public static int KillAll(bool complete = false)
        {
            int n = 0;
            foreach (Tween t in TweenManager.Live())
            {
                if (!t.active) continue;
                if (complete) t.DoComplete();
                t.DoKill();
                n++;
            }
            return n;
        }

        internal static bool Matches(Tween t, object targetOrId)
        {
            if (targetOrId is int i && t.intId == i) return true;
            if (t.id != null && t.id.Equals(targetOrId)) return true;
            if (t.target != null && ReferenceEquals(t.target, targetOrId)) return true;
            return t is Sequence s && s.ContainsTarget(targetOrId);
        }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            Sequence s = DOTween.Sequence();
            s.AppendInterval(delay);
            s.onStepComplete = callback;
            s.isIndependentUpdate = ignoreTimeScale;
            return s;
        }
    }
}
