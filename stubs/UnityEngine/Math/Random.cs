// Stand-in for the Unity engine's Random (UnityEngine), written for this project's build; not the maker's code.
using System;

namespace UnityEngine
{
    // Static pseudo-random source (xorshift128), seedable with InitState so runs can be repeated.
    public static class Random
    {
        private static readonly object s_Lock = new object();
        private static uint s_X, s_Y, s_Z, s_W;

        static Random()
        {
            InitState(Environment.TickCount);
        }

        /// <summary>
        /// The seed is spread over the state with this stub's own mixer, so a given seed does not
        /// reproduce Unity's sequence. Runs repeat only within this stub.
        /// </summary>
        public static void InitState(int seed)
        {
            lock (s_Lock)
            {
                // Spread the seed over the four words with a splitmix-style mixer.
                ulong sm = unchecked((ulong)(uint)seed * 0x9E3779B97F4A7C15UL + 0x632BE59BD9B4E019UL);
                s_X = Mix(ref sm);
                s_Y = Mix(ref sm);
                s_Z = Mix(ref sm);
                s_W = Mix(ref sm);
                if ((s_X | s_Y | s_Z | s_W) == 0) s_W = 1;
            }
        }

        private static uint Mix(ref ulong state)
        {
            unchecked
            {
                state += 0x9E3779B97F4A7C15UL;
                ulong z = state;
                z = (z ^ (z >> 30)) * 0xBF58476D1CE4E5B9UL;
                z = (z ^ (z >> 27)) * 0x94D049BB133111EBUL;
                z ^= z >> 31;
                return (uint)(z >> 32);
            }
        }

        private static uint NextUInt()
        {
            lock (s_Lock)
            {
                uint t = s_X ^ (s_X << 11);
                s_X = s_Y;
                s_Y = s_Z;
                s_Z = s_W;
                s_W = s_W ^ (s_W >> 19) ^ t ^ (t >> 8);
                return s_W;
            }
        }

        // Uniform in [0, 1], both ends included.
        private static float NextFloatInclusive()
        {
            return (float)(NextUInt() / (double)uint.MaxValue);
        }

        // Uniform in [0, 1), for integer picks.
        private static double NextDoubleExclusive()
        {
            return NextUInt() / 4294967296.0;
        }

        public static float value { get { return NextFloatInclusive(); } }

        public static float Range(float minInclusive, float maxInclusive)
        {
            float t = NextFloatInclusive();
            return minInclusive + (maxInclusive - minInclusive) * t;
        }

        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive == maxExclusive) return minInclusive;
            long span = (long)maxExclusive - minInclusive;
            if (span > 0)
            {
                long pick = (long)(NextDoubleExclusive() * span);
                return (int)(minInclusive + pick);
            }
            else
            {
                long pick = (long)(NextDoubleExclusive() * -span);
                return (int)(minInclusive - pick);
            }
        }

        public static Vector2 insideUnitCircle
        {
            get
            {
                while (true)
                {
                    float x = Range(-1f, 1f);
                    float y = Range(-1f, 1f);
                    if (x * x + y * y <= 1f) return new Vector2(x, y);
                }
            }
        }

        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    float x = Range(-1f, 1f);
                    float y = Range(-1f, 1f);
                    float z = Range(-1f, 1f);
                    if (x * x + y * y + z * z <= 1f) return new Vector3(x, y, z);
                }
            }
        }

        public static Vector3 onUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 v = insideUnitSphere;
                    float sq = v.sqrMagnitude;
                    if (sq > 1e-6f) return v / (float)Math.Sqrt(sq);
                }
            }
        }
    }
}
