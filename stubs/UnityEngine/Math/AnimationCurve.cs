// Stand-in for the Unity engine's AnimationCurve and Keyframe (UnityEngine), written for this project's build; not the maker's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // One key of a curve: a value at a time, with the slopes coming in and going out.
    [Serializable]
    public struct Keyframe
    {
        private float m_Time;
        private float m_Value;
        private float m_InTangent;
        private float m_OutTangent;
        private float m_InWeight;
        private float m_OutWeight;

        public Keyframe(float time, float value)
        {
            m_Time = time;
            m_Value = value;
            m_InTangent = 0f;
            m_OutTangent = 0f;
            m_InWeight = 1f / 3f;
            m_OutWeight = 1f / 3f;
        }

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            m_Time = time;
            m_Value = value;
            m_InTangent = inTangent;
            m_OutTangent = outTangent;
            m_InWeight = 1f / 3f;
            m_OutWeight = 1f / 3f;
        }

        public Keyframe(float time, float value, float inTangent, float outTangent, float inWeight, float outWeight)
        {
            m_Time = time;
            m_Value = value;
            m_InTangent = inTangent;
            m_OutTangent = outTangent;
            m_InWeight = inWeight;
            m_OutWeight = outWeight;
        }

        public float time { get { return m_Time; } set { m_Time = value; } }
        public float value { get { return m_Value; } set { m_Value = value; } }
        public float inTangent { get { return m_InTangent; } set { m_InTangent = value; } }
        public float outTangent { get { return m_OutTangent; } set { m_OutTangent = value; } }
        public float inWeight { get { return m_InWeight; } set { m_InWeight = value; } }
        public float outWeight { get { return m_OutWeight; } set { m_OutWeight = value; } }
    }

    // Piecewise cubic Hermite curve through its keys (times kept sorted). Outside the key range
    // the curve holds the first/last value. A key with an infinite out tangent (or the next key
    // with an infinite in tangent) makes that segment a step.
    [Serializable]
    public class AnimationCurve : IEquatable<AnimationCurve>
    {
        private readonly List<Keyframe> m_Keys = new List<Keyframe>();

        public AnimationCurve()
        {
        }

        public AnimationCurve(params Keyframe[] keys)
        {
            SetKeys(keys);
        }

        public Keyframe[] keys
        {
            get { return m_Keys.ToArray(); }
            set { SetKeys(value); }
        }

        public int length { get { return m_Keys.Count; } }

        public Keyframe this[int index] { get { return m_Keys[index]; } }

        private void SetKeys(Keyframe[] keys)
        {
            m_Keys.Clear();
            if (keys == null) return;
            for (int i = 0; i < keys.Length; i++)
            {
                int at = m_Keys.Count;
                while (at > 0 && m_Keys[at - 1].time > keys[i].time) at--;
                m_Keys.Insert(at, keys[i]);
            }
        }

        public float Evaluate(float time)
        {
            int n = m_Keys.Count;
            if (n == 0) return 0f;
            Keyframe first = m_Keys[0];
            Keyframe last = m_Keys[n - 1];
            if (n == 1 || time <= first.time) return first.value;
            if (time >= last.time) return last.value;

            // Last key with key.time <= time.
            int lo = 0, hi = n - 1;
            while (hi - lo > 1)
            {
                int mid = (lo + hi) >> 1;
                if (m_Keys[mid].time <= time) lo = mid; else hi = mid;
            }
            Keyframe k0 = m_Keys[lo];
            Keyframe k1 = m_Keys[hi];
            float dt = k1.time - k0.time;
            if (dt <= 0f) return k1.value;
            if (float.IsInfinity(k0.outTangent) || float.IsInfinity(k1.inTangent)) return k0.value;

            float s = (time - k0.time) / dt;
            float s2 = s * s;
            float s3 = s2 * s;
            float h00 = 2f * s3 - 3f * s2 + 1f;
            float h10 = s3 - 2f * s2 + s;
            float h01 = -2f * s3 + 3f * s2;
            float h11 = s3 - s2;
            return h00 * k0.value + h10 * dt * k0.outTangent + h01 * k1.value + h11 * dt * k1.inTangent;
        }

        /// <summary>Adds a key with smooth tangents; returns its index, or -1 if a key already sits at that time.</summary>
        public int AddKey(float time, float value)
        {
            int index = AddKey(new Keyframe(time, value));
            if (index >= 0) SmoothTangents(index, 0f);
            return index;
        }

        public int AddKey(Keyframe key)
        {
            for (int i = 0; i < m_Keys.Count; i++)
            {
                if (m_Keys[i].time == key.time) return -1;
            }
            int at = 0;
            while (at < m_Keys.Count && m_Keys[at].time < key.time) at++;
            m_Keys.Insert(at, key);
            return at;
        }

        /// <summary>Replaces the key at index; returns the key's new index after re-sorting, or -1 if another key has that time.</summary>
        public int MoveKey(int index, Keyframe key)
        {
            if (index < 0 || index >= m_Keys.Count) throw new ArgumentOutOfRangeException("index");
            for (int i = 0; i < m_Keys.Count; i++)
            {
                if (i != index && m_Keys[i].time == key.time) return -1;
            }
            m_Keys.RemoveAt(index);
            return AddKey(key);
        }

        public void RemoveKey(int index)
        {
            if (index < 0 || index >= m_Keys.Count) throw new ArgumentOutOfRangeException("index");
            m_Keys.RemoveAt(index);
        }

        /// <summary>Gives the key one slope on both sides, taken from its neighbours;
        /// weight 0 keeps that slope, weight 1 flattens it.</summary>
        public void SmoothTangents(int index, float weight)
        {
            if (index < 0 || index >= m_Keys.Count) throw new ArgumentOutOfRangeException("index");
            Keyframe k = m_Keys[index];
            float slope = 0f;
            bool hasPrev = index > 0;
            bool hasNext = index < m_Keys.Count - 1;
            if (hasPrev && hasNext)
            {
                Keyframe p = m_Keys[index - 1];
                Keyframe q = m_Keys[index + 1];
                float dt = q.time - p.time;
                if (dt > 0f) slope = (q.value - p.value) / dt;
            }
            slope *= 1f - Mathf.Clamp01(weight);
            k.inTangent = slope;
            k.outTangent = slope;
            m_Keys[index] = k;
        }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            if (timeStart == timeEnd) return new AnimationCurve(new Keyframe(timeStart, valueStart));
            float slope = (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(
                new Keyframe(timeStart, valueStart, 0f, slope),
                new Keyframe(timeEnd, valueEnd, slope, 0f));
        }

        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            if (timeStart == timeEnd) return new AnimationCurve(new Keyframe(timeStart, valueStart));
            return new AnimationCurve(
                new Keyframe(timeStart, valueStart, 0f, 0f),
                new Keyframe(timeEnd, valueEnd, 0f, 0f));
        }

        public static AnimationCurve Constant(float timeStart, float timeEnd, float value)
        {
            return Linear(timeStart, value, timeEnd, value);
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
