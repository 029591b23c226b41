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

    // Separate colour keys (rgb) and alpha keys (a) over 0..1, white and opaque at both ends when new.
    // Equal to another gradient with the same mode and keys; nothing here evaluates a gradient.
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
