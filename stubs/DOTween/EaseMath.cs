// Stand-in (small working replacement) for the DOTween library (DG.Tweening), written for this project's build; not the maker's code.
// The easing curves, written from their usual mathematical definitions.

using System;

namespace DG.Tweening
{
    internal static class EaseMath
    {
        internal const float DefaultOvershoot = 1.70158f;

        internal static float Evaluate(Ease ease, float time, float duration, float overshoot, float period)
        {
            if (duration <= 0f) return 1f;
            double t = time / duration;
            if (t <= 0d) t = 0d;
            if (t >= 1d) t = 1d;
            return (float)Ratio(ease, t, overshoot, period);
        }

        private static double Ratio(Ease ease, double t, double s, double p)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1d - Math.Cos(t * Math.PI / 2d);
                case Ease.OutSine: return Math.Sin(t * Math.PI / 2d);
                case Ease.InOutSine: return -(Math.Cos(Math.PI * t) - 1d) / 2d;
                case Ease.InQuad: return In(t, 2);
                case Ease.Unset:
                case Ease.OutQuad: return Out(t, 2);
                case Ease.InOutQuad: return InOut(t, 2);
                case Ease.InCubic: return In(t, 3);
                case Ease.OutCubic: return Out(t, 3);
                case Ease.InOutCubic: return InOut(t, 3);
                case Ease.InQuart: return In(t, 4);
                case Ease.OutQuart: return Out(t, 4);
                case Ease.InOutQuart: return InOut(t, 4);
                case Ease.InQuint: return In(t, 5);
                case Ease.OutQuint: return Out(t, 5);
                case Ease.InOutQuint: return InOut(t, 5);
                case Ease.InExpo: return t <= 0d ? 0d : Math.Pow(2d, 10d * t - 10d);
                case Ease.OutExpo: return t >= 1d ? 1d : 1d - Math.Pow(2d, -10d * t);
                case Ease.InOutExpo:
                    if (t <= 0d) return 0d;
                    if (t >= 1d) return 1d;
                    return t < 0.5d ? Math.Pow(2d, 20d * t - 10d) / 2d : (2d - Math.Pow(2d, -20d * t + 10d)) / 2d;
                case Ease.InCirc: return 1d - Math.Sqrt(1d - t * t);
                case Ease.OutCirc: return Math.Sqrt(1d - (t - 1d) * (t - 1d));
                case Ease.InOutCirc:
                    return t < 0.5d
                        ? (1d - Math.Sqrt(1d - 4d * t * t)) / 2d
                        : (Math.Sqrt(1d - (2d - 2d * t) * (2d - 2d * t)) + 1d) / 2d;
                // The overshoot value is not used by the elastic curves here, so their amplitude
                // stays fixed; DOTween's elastic eases take the overshoot as the amplitude.
                case Ease.InElastic: return ElasticIn(t, p > 0 ? p : 0.3d);
                case Ease.OutElastic: return 1d - ElasticIn(1d - t, p > 0 ? p : 0.3d);
                case Ease.InOutElastic:
                {
                    double pp = p > 0 ? p : 0.45d;
                    return t < 0.5d ? ElasticIn(2d * t, pp) / 2d : 1d - ElasticIn(2d - 2d * t, pp) / 2d;
                }
                case Ease.InBack: return t * t * ((s + 1d) * t - s);
                case Ease.OutBack: { double u = t - 1d; return 1d + u * u * ((s + 1d) * u + s); }
                case Ease.InOutBack:
                {
                    double s2 = s * 1.525d;
                    if (t < 0.5d) { double u = 2d * t; return u * u * ((s2 + 1d) * u - s2) / 2d; }
                    double v = 2d * t - 2d;
                    return (v * v * ((s2 + 1d) * v + s2) + 2d) / 2d;
                }
                case Ease.InBounce: return 1d - BounceOut(1d - t);
                case Ease.OutBounce: return BounceOut(t);
                case Ease.InOutBounce: return t < 0.5d ? (1d - BounceOut(1d - 2d * t)) / 2d : (1d + BounceOut(2d * t - 1d)) / 2d;
                // Only the overshoot (the flash count) shapes the flash curves here and the period
                // is ignored; in DOTween the period sets the flash power from -1 to 1,
                // strengthening or weakening the flashes over time.
                case Ease.Flash: return Flash(t, s);
                case Ease.InFlash: return Flash(In(t, 2), s);
                case Ease.OutFlash: return Flash(Out(t, 2), s);
                case Ease.InOutFlash: return Flash(InOut(t, 2), s);
                default: return Out(t, 2);
            }
        }

        private static double In(double t, int n) { return Math.Pow(t, n); }

        private static double Out(double t, int n) { return 1d - Math.Pow(1d - t, n); }

        private static double InOut(double t, int n)
        {
            return t < 0.5d ? Math.Pow(2d, n - 1) * Math.Pow(t, n) : 1d - Math.Pow(2d - 2d * t, n) / 2d;
        }

        // A spring that starts still and swings out with growing amplitude to 1 at t = 1.
        private static double ElasticIn(double t, double period)
        {
            if (t <= 0d) return 0d;
            if (t >= 1d) return 1d;
            double shift = period / 4d;
            return -Math.Pow(2d, 10d * (t - 1d)) * Math.Sin((t - 1d - shift) * (2d * Math.PI) / period);
        }

        private static double BounceOut(double t)
        {
            const double k = 7.5625d;
            const double d = 2.75d;
            if (t < 1d / d) return k * t * t;
            if (t < 2d / d) { t -= 1.5d / d; return k * t * t + 0.75d; }
            if (t < 2.5d / d) { t -= 2.25d / d; return k * t * t + 0.9375d; }
            t -= 2.625d / d;
            return k * t * t + 0.984375d;
        }

        // Blinks between start and end: the overshoot value is the number of flashes (at least one);
        // the curve starts at 0, touches 1 on every flash and ends at 1.
        private static double Flash(double u, double flashes)
        {
            int n = Math.Max(1, (int)Math.Round(flashes));
            return (1d - Math.Cos((2 * n - 1) * Math.PI * u)) / 2d;
        }
    }
}
