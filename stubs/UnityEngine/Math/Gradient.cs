// Stand-in for the Unity engine's Gradient, GradientColorKey, GradientAlphaKey and GradientMode (UnityEngine), written for this project's build; not the maker's code.
using System;

namespace UnityEngine
{
    public enum GradientMode
    {
        Blend = 0,
        Fixed = 1
    }

    [Serializable]
    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color col, float time)
        {
            color = col;
            this.time = time;
        }
    }

    [Serializable]
    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;

        public GradientAlphaKey(float alpha, float time)
        {
            this.alpha = alpha;
            this.time = time;
        }
    }

    // Colour over 0..1 from separate colour keys (rgb) and alpha keys (a), kept sorted by time.
    // Blend interpolates linearly between neighbouring keys; Fixed takes the first key at or after the time.
    [Serializable]
    public class Gradient : IEquatable<Gradient>
    {
        private GradientColorKey[] m_ColorKeys;
        private GradientAlphaKey[] m_AlphaKeys;

        public GradientMode mode = GradientMode.Blend;

        public Gradient()
        {
            m_ColorKeys = new GradientColorKey[] { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
            m_AlphaKeys = new GradientAlphaKey[] { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };
        }

        public GradientColorKey[] colorKeys
        {
            get { return (GradientColorKey[])m_ColorKeys.Clone(); }
            set { m_ColorKeys = SortedColors(value); }
        }

        public GradientAlphaKey[] alphaKeys
        {
            get { return (GradientAlphaKey[])m_AlphaKeys.Clone(); }
            set { m_AlphaKeys = SortedAlphas(value); }
        }

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            m_ColorKeys = SortedColors(colorKeys);
            m_AlphaKeys = SortedAlphas(alphaKeys);
        }

        private static GradientColorKey[] SortedColors(GradientColorKey[] keys)
        {
            GradientColorKey[] copy = keys == null ? new GradientColorKey[0] : (GradientColorKey[])keys.Clone();
            // Stable insertion sort: keys sharing a time keep their order (a hard edge).
            for (int i = 1; i < copy.Length; i++)
            {
                GradientColorKey key = copy[i];
                int j = i - 1;
                while (j >= 0 && copy[j].time > key.time)
                {
                    copy[j + 1] = copy[j];
                    j--;
                }
                copy[j + 1] = key;
            }
            return copy;
        }

        private static GradientAlphaKey[] SortedAlphas(GradientAlphaKey[] keys)
        {
            GradientAlphaKey[] copy = keys == null ? new GradientAlphaKey[0] : (GradientAlphaKey[])keys.Clone();
            // Stable insertion sort: keys sharing a time keep their order (a hard edge).
            for (int i = 1; i < copy.Length; i++)
            {
                GradientAlphaKey key = copy[i];
                int j = i - 1;
                while (j >= 0 && copy[j].time > key.time)
                {
                    copy[j + 1] = copy[j];
                    j--;
                }
                copy[j + 1] = key;
            }
            return copy;
        }

        public Color Evaluate(float time)
        {
            Color c = EvaluateColor(time);
            c.a = EvaluateAlpha(time);
            return c;
        }

        private Color EvaluateColor(float t)
        {
            GradientColorKey[] k = m_ColorKeys;
            if (k.Length == 0) return Color.white;
            if (t <= k[0].time) return k[0].color;
            if (t >= k[k.Length - 1].time) return k[k.Length - 1].color;
            int i = 1;
            while (i < k.Length - 1 && k[i].time < t) i++;
            if (mode == GradientMode.Fixed) return k[i].color;
            float span = k[i].time - k[i - 1].time;
            float f = span > 0f ? (t - k[i - 1].time) / span : 1f;
            return Color.LerpUnclamped(k[i - 1].color, k[i].color, f);
        }

        private float EvaluateAlpha(float t)
        {
            GradientAlphaKey[] k = m_AlphaKeys;
            if (k.Length == 0) return 1f;
            if (t <= k[0].time) return k[0].alpha;
            if (t >= k[k.Length - 1].time) return k[k.Length - 1].alpha;
            int i = 1;
            while (i < k.Length - 1 && k[i].time < t) i++;
            if (mode == GradientMode.Fixed) return k[i].alpha;
            float span = k[i].time - k[i - 1].time;
            float f = span > 0f ? (t - k[i - 1].time) / span : 1f;
            return k[i - 1].alpha + (k[i].alpha - k[i - 1].alpha) * f;
        }

        public bool Equals(Gradient other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(this, other)) return true;
            if (mode != other.mode || m_ColorKeys.Length != other.m_ColorKeys.Length || m_AlphaKeys.Length != other.m_AlphaKeys.Length) return false;
            for (int i = 0; i < m_ColorKeys.Length; i++)
            {
                if (!m_ColorKeys[i].color.Equals(other.m_ColorKeys[i].color) || m_ColorKeys[i].time != other.m_ColorKeys[i].time) return false;
            }
            for (int i = 0; i < m_AlphaKeys.Length; i++)
            {
                if (m_AlphaKeys[i].alpha != other.m_AlphaKeys[i].alpha || m_AlphaKeys[i].time != other.m_AlphaKeys[i].time) return false;
            }
            return true;
        }

        public override bool Equals(object o) { return Equals(o as Gradient); }

        public override int GetHashCode()
        {
            int h = (int)mode;
            for (int i = 0; i < m_ColorKeys.Length; i++) h = h * 31 + m_ColorKeys[i].color.GetHashCode() ^ m_ColorKeys[i].time.GetHashCode();
            for (int i = 0; i < m_AlphaKeys.Length; i++) h = h * 31 + m_AlphaKeys[i].alpha.GetHashCode() ^ m_AlphaKeys[i].time.GetHashCode();
            return h;
        }
    }
}
