// Stand-in (small working replacement) for the DOTween library (DG.Tweening), written for this project's build; not the maker's code.
// Shortcut tweens on Transform (move, scale, rotate, look at, shake) and DOKill on any component.
// Every shortcut records its target, so DOKill / DOTween.Kill(target) find it.

using System;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        // ------------------------------------------------------------------ move

        public static TweenerCore<Vector3> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Targeted(DOTween.To(() => target.position, v => target.position = v, endValue, duration), target, snapping);
        }

        public static TweenerCore<float> DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Axis(target, 1, false, endValue, duration, snapping);
        }

        public static TweenerCore<Vector3> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Targeted(DOTween.To(() => target.localPosition, v => target.localPosition = v, endValue, duration), target, snapping);
        }

        public static TweenerCore<float> DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Axis(target, 0, true, endValue, duration, snapping);
        }

        public static TweenerCore<float> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Axis(target, 1, true, endValue, duration, snapping);
        }

        // One coordinate of the (local) position; the other two stay free for other code.
        private static TweenerCore<float> Axis(Transform target, int axis, bool local, float endValue, float duration, bool snapping)
        {
            DOGetter<float> getter = () => AxisOf(local ? target.localPosition : target.position, axis);
            DOSetter<float> setter = v =>
            {
                Vector3 p = local ? target.localPosition : target.position;
                if (axis == 0) p.x = v; else if (axis == 1) p.y = v; else p.z = v;
                if (local) target.localPosition = p; else target.position = p;
            };
            return Targeted(DOTween.To(getter, setter, endValue, duration), target, snapping);
        }

        private static float AxisOf(Vector3 v, int axis)
        {
            return axis == 0 ? v.x : axis == 1 ? v.y : v.z;
        }

        // ------------------------------------------------------------------ scale

        public static TweenerCore<Vector3> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Targeted(DOTween.To(() => target.localScale, v => target.localScale = v, endValue, duration), target, false);
        }

        public static TweenerCore<Vector3> DOScale(this Transform target, float endValue, float duration)
        {
            return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
        }

        // ------------------------------------------------------------------ rotate

        public static TweenerCore<Vector3> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(target, endValue, duration, mode, false);
        }

        public static TweenerCore<Vector3> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(target, endValue, duration, mode, true);
        }

        private static TweenerCore<Vector3> Rotate(Transform target, Vector3 endValue, float duration, RotateMode mode, bool local)
        {
            TweenerCore<Vector3> t;
            if (mode == RotateMode.Fast || mode == RotateMode.FastBeyond360)
            {
                t = DOTween.To(
                    () => local ? target.localEulerAngles : target.eulerAngles,
                    v =>
                    {
                        if (local) target.localRotation = Quaternion.Euler(v);
                        else target.rotation = Quaternion.Euler(v);
                    },
                    endValue, duration);
                if (mode == RotateMode.Fast)
                {
                    // Shortest way: each end angle is moved to within 180 degrees of the start angle.
                    t.onStartup = tw =>
                    {
                        if (tw.isRelative) return;
                        Vector3 s = tw.startValue;
                        Vector3 e = tw.endValue;
                        tw.endValue = new Vector3(s.x + DeltaAngle(s.x, e.x), s.y + DeltaAngle(s.y, e.y), s.z + DeltaAngle(s.z, e.z));
                    };
                }
            }
            else
            {
                // Adds the tweened angles to the rotation held at the start, around world or own axes.
                Quaternion startRotation = Quaternion.identity;
                bool worldAxes = mode == RotateMode.WorldAxisAdd;
                t = DOTween.To(
                    () => Vector3.zero,
                    v =>
                    {
                        Quaternion add = Quaternion.Euler(v);
                        if (worldAxes) target.rotation = add * startRotation;
                        else target.rotation = startRotation * add;
                    },
                    endValue, duration);
                t.onStartup = tw => { startRotation = target.rotation; };
            }
            return Targeted(t, target, false);
        }

        private static float DeltaAngle(float from, float to)
        {
            return (float)(((to - from) % 360d + 540d) % 360d - 180d);
        }

        public static TweenerCore<Quaternion> DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            return Targeted(DOTween.To(() => target.rotation, v => target.rotation = v, endValue, duration), target, false);
        }

        public static TweenerCore<Quaternion> DOLookAt(this Transform target, Vector3 towards, float duration)
        {
            TweenerCore<Quaternion> t = DOTween.To(() => target.rotation, v => target.rotation = v, target.rotation, duration);
            t.onStartup = tw =>
            {
                Vector3 dir = towards - target.position;
                // The up direction is fixed to Vector3.up and no axis constraint can be given;
                // DOTween's DOLookAt also takes an AxisConstraint and an optional up vector, which
                // defaults to Vector3.up.
                tw.endValue = dir.sqrMagnitude > 1e-10f ? Quaternion.LookRotation(dir, Vector3.up) : tw.startValue;
            };
            return Targeted(t, target, false);
        }

        // ------------------------------------------------------------------ shake

        public static TweenerCore<float> DOShakePosition(this Transform target, float duration, float strength = 1f, int vibrato = 10,
            float randomness = 90f, bool snapping = false, bool fadeOut = true)
        {
            return DOShakePosition(target, duration, new Vector3(strength, strength, strength), vibrato, randomness, snapping, fadeOut);
        }

        public static TweenerCore<float> DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10,
            float randomness = 90f, bool snapping = false, bool fadeOut = true)
        {
            Vector3 origin = Vector3.zero;
            Vector3[] path = null;
            TweenerCore<float> t = Driver(duration, r =>
            {
                Vector3 p = origin + ShakePath.At(path, r);
                if (snapping) p = new Vector3((float)Math.Round(p.x), (float)Math.Round(p.y), (float)Math.Round(p.z));
                target.localPosition = p;
            });
            t.onStartup = tw =>
            {
                origin = target.localPosition;
                path = ShakePath.Build(duration, strength, vibrato, randomness, fadeOut);
            };
            return Targeted(t, target, false);
        }

        public static TweenerCore<float> DOShakeRotation(this Transform target, float duration, float strength = 90f, int vibrato = 10,
            float randomness = 90f, bool fadeOut = true)
        {
            return DOShakeRotation(target, duration, new Vector3(strength, strength, strength), vibrato, randomness, fadeOut);
        }

        public static TweenerCore<float> DOShakeRotation(this Transform target, float duration, Vector3 strength, int vibrato = 10,
            float randomness = 90f, bool fadeOut = true)
        {
            Quaternion origin = Quaternion.identity;
            Vector3[] path = null;
            TweenerCore<float> t = Driver(duration, r => target.localRotation = origin * Quaternion.Euler(ShakePath.At(path, r)));
            t.onStartup = tw =>
            {
                origin = target.localRotation;
                path = ShakePath.Build(duration, strength, vibrato, randomness, fadeOut);
            };
            return Targeted(t, target, false);
        }

        // ------------------------------------------------------------------ control

        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }

        // ------------------------------------------------------------------ helpers

        internal static TweenerCore<T> Targeted<T>(TweenerCore<T> t, object target, bool snapping)
        {
            t.target = target;
            t.snapping = snapping;
            return t;
        }

        // Tweens only the alpha of a colour, leaving the other channels to whoever else sets them.
        internal static TweenerCore<Color> FadeAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration, object target)
        {
            Color end = getter();
            end.a = endValue;
            return Targeted(DOTween.To(getter, c =>
            {
                Color now = getter();
                now.a = c.a;
                setter(now);
            }, end, duration), target, false);
        }

        internal static TweenerCore<float> Driver(float duration, DOSetter<float> draw)
        {
            return DOTween.To(() => 0f, draw, 1f, duration);
        }
    }

    internal static class ShakePath
    {
        internal static Vector3[] Build(float duration, Vector3 strength, int vibrato, float randomness, bool fadeOut)
        {
            int count = Math.Max(2, (int)Math.Round(Math.Max(1, vibrato) * Math.Max(0f, duration)));
            Vector3[] points = new Vector3[count];
            float spread = Mathf.Clamp(randomness, 0f, 180f) * Mathf.Deg2Rad;
            Vector3 dir = RandomUnit();
            for (int i = 0; i < count - 1; i++)
            {
                if (i > 0)
                {
                    // Swing to the other side, turned by a random angle of at most `randomness` degrees.
                    Vector3 back = -dir;
                    Vector3 side = Vector3.ProjectOnPlane(RandomUnit(), back);
                    if (side.sqrMagnitude < 1e-8f) side = Vector3.Cross(back, Vector3.up);
                    if (side.sqrMagnitude < 1e-8f) side = Vector3.Cross(back, Vector3.right);
                    float angle = UnityEngine.Random.Range(-spread, spread);
                    dir = (back * Mathf.Cos(angle) + side.normalized * Mathf.Sin(angle)).normalized;
                }
                float fade = fadeOut ? 1f - (float)i / (count - 1) : 1f;
                points[i] = Vector3.Scale(dir, strength) * fade;
            }
            points[count - 1] = Vector3.zero;
            return points;
        }

        internal static Vector3 At(Vector3[] points, float r)
        {
            if (points == null || points.Length == 0) return Vector3.zero;
            if (r <= 0f) return Vector3.zero;
            if (r >= 1f) return points[points.Length - 1];
            float x = r * points.Length;
            int i = (int)Math.Floor(x);
            float f = x - i;
            Vector3 a = i == 0 ? Vector3.zero : points[i - 1];
            return a + (points[i] - a) * f;
        }

        private static Vector3 RandomUnit()
        {
            Vector3 v = UnityEngine.Random.onUnitSphere;
            return v.sqrMagnitude < 1e-8f ? Vector3.up : v.normalized;
        }
    }
}
