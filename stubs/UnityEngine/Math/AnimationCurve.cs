// Stand-in for the Unity engine's AnimationCurve and Keyframe (UnityEngine), written for this project's build; not the maker's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // One key of a curve; this stand-in keeps no value in it.
    [Serializable]
    public struct Keyframe
    {
    }

    // A list of keys, equal to another curve with the same keys; nothing here evaluates a curve.
    [Serializable]
    public class AnimationCurve : IEquatable<AnimationCurve>
    {
        private readonly List<Keyframe> m_Keys = new List<Keyframe>();

        public AnimationCurve()
        {
        }

        public bool Equals(AnimationCurve other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(this, other)) return true;
            if (other.m_Keys.Count != m_Keys.Count) return false;
            for (int i = 0; i < m_Keys.Count; i++)
            {
                if (!m_Keys[i].Equals(other.m_Keys[i])) return false;
            }
            return true;
        }

        public override bool Equals(object o) { return Equals(o as AnimationCurve); }

        public override int GetHashCode()
        {
            int h = 17;
            for (int i = 0; i < m_Keys.Count; i++) h = h * 31 + m_Keys[i].GetHashCode();
            return h;
        }
    }
}
