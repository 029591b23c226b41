// Stand-in (small working replacement) for the DOTween library (DG.Tweening.Core), written for this project's build; not the maker's code.
// The typed tweener (getter, setter, start and end values) and the value arithmetic it needs.

using System;
using UnityEngine;

namespace DG.Tweening.Core
{
    public class TweenerCore<T> : Tweener
    {
        internal readonly DOGetter<T> getter;
        internal readonly DOSetter<T> setter;
        internal readonly ValueOps<T> ops;
        internal T startValue;
        internal T endValue;
        internal bool snapping;
        internal bool valuesFixed;
        internal Action<TweenerCore<T>> onStartup;

        internal TweenerCore(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, ValueOps<T> ops)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.ops = ops;
            tweenDuration = duration < 0f ? 0f : duration;
        }

        internal override void Startup()
        {
            if (!valuesFixed)
            {
                startValue = getter();
                if (isRelative) endValue = ops.Add(startValue, endValue);
            }
            onStartup?.Invoke(this);
        }

        internal override void Render(float loopTime, int loopIndex)
        {
            if (TargetDestroyed)
            {
                DoKill();
                return;
            }
            float ratio = EaseMath.Evaluate(easeType, loopTime, tweenDuration, easeOvershoot, easePeriod);
            T from = startValue;
            T to = endValue;
            if (loopType == LoopType.Incremental && loopIndex > 0)
            {
                T offset = ops.Scale(ops.Sub(endValue, startValue), loopIndex);
                from = ops.Add(from, offset);
                to = ops.Add(to, offset);
            }
            T value = ops.Lerp(from, to, ratio);
            if (snapping) value = ops.Snap(value);
            setter(value);
        }

        internal void MakeFrom(T fromValue, bool setImmediately, bool relative)
        {
            T current = getter();
            startValue = relative ? ops.Add(current, fromValue) : fromValue;
            if (isRelative) endValue = ops.Add(current, endValue);
            valuesFixed = true;
            if (setImmediately) setter(startValue);
        }
    }

    internal abstract class ValueOps<T>
    {
        internal abstract T Lerp(T a, T b, float t);
        internal abstract T Add(T a, T b);
        internal abstract T Sub(T a, T b);
        internal abstract T Scale(T a, float k);
        internal virtual T Snap(T a) { return a; }
    }

    internal static class Ops
    {
        internal static readonly ValueOps<float> Float = new FloatOps();
        internal static readonly ValueOps<Vector2> Vector2 = new Vector2Ops();
        internal static readonly ValueOps<Vector3> Vector3 = new Vector3Ops();
        internal static readonly ValueOps<Color> Color = new ColorOps();
        internal static readonly ValueOps<Quaternion> Quaternion = new QuaternionOps();

        private sealed class FloatOps : ValueOps<float>
        {
            internal override float Lerp(float a, float b, float t) { return a + (b - a) * t; }
            internal override float Add(float a, float b) { return a + b; }
            internal override float Sub(float a, float b) { return a - b; }
            internal override float Scale(float a, float k) { return a * k; }
            internal override float Snap(float a) { return (float)Math.Round(a); }
        }

        private sealed class Vector2Ops : ValueOps<UnityEngine.Vector2>
        {
            internal override UnityEngine.Vector2 Lerp(UnityEngine.Vector2 a, UnityEngine.Vector2 b, float t) { return a + (b - a) * t; }
            internal override UnityEngine.Vector2 Add(UnityEngine.Vector2 a, UnityEngine.Vector2 b) { return a + b; }
            internal override UnityEngine.Vector2 Sub(UnityEngine.Vector2 a, UnityEngine.Vector2 b) { return a - b; }
            internal override UnityEngine.Vector2 Scale(UnityEngine.Vector2 a, float k) { return a * k; }
            internal override UnityEngine.Vector2 Snap(UnityEngine.Vector2 a)
            {
                return new UnityEngine.Vector2((float)Math.Round(a.x), (float)Math.Round(a.y));
            }
        }

        private sealed class Vector3Ops : ValueOps<UnityEngine.Vector3>
        {
            internal override UnityEngine.Vector3 Lerp(UnityEngine.Vector3 a, UnityEngine.Vector3 b, float t) { return a + (b - a) * t; }
            internal override UnityEngine.Vector3 Add(UnityEngine.Vector3 a, UnityEngine.Vector3 b) { return a + b; }
            internal override UnityEngine.Vector3 Sub(UnityEngine.Vector3 a, UnityEngine.Vector3 b) { return a - b; }
            internal override UnityEngine.Vector3 Scale(UnityEngine.Vector3 a, float k) { return a * k; }
            internal override UnityEngine.Vector3 Snap(UnityEngine.Vector3 a)
            {
                return new UnityEngine.Vector3((float)Math.Round(a.x), (float)Math.Round(a.y), (float)Math.Round(a.z));
            }
        }

        private sealed class ColorOps : ValueOps<UnityEngine.Color>
        {
            internal override UnityEngine.Color Lerp(UnityEngine.Color a, UnityEngine.Color b, float t)
            {
                return new UnityEngine.Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
            }
            internal override UnityEngine.Color Add(UnityEngine.Color a, UnityEngine.Color b) { return a + b; }
            internal override UnityEngine.Color Sub(UnityEngine.Color a, UnityEngine.Color b) { return a - b; }
            internal override UnityEngine.Color Scale(UnityEngine.Color a, float k) { return a * k; }
        }

        private sealed class QuaternionOps : ValueOps<UnityEngine.Quaternion>
        {
            internal override UnityEngine.Quaternion Lerp(UnityEngine.Quaternion a, UnityEngine.Quaternion b, float t)
            {
                return UnityEngine.Quaternion.SlerpUnclamped(a, b, t);
            }
            internal override UnityEngine.Quaternion Add(UnityEngine.Quaternion a, UnityEngine.Quaternion b) { return a * b; }
            internal override UnityEngine.Quaternion Sub(UnityEngine.Quaternion a, UnityEngine.Quaternion b)
            {
                return UnityEngine.Quaternion.Inverse(b) * a;
            }
            internal override UnityEngine.Quaternion Scale(UnityEngine.Quaternion a, float k)
            {
                return UnityEngine.Quaternion.SlerpUnclamped(UnityEngine.Quaternion.identity, a, k);
            }
        }
    }
}
