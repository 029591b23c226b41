// Stand-in for the Unity engine's AudioListener, written for this project's build; not the maker's code.
// The static pause stops the clock of every AudioSource that does not ignore it; the stand-in keeps how
// long audio has been paused (in unscaled time) so sources can leave that time out.
using System;

namespace UnityEngine
{
    public class AudioListener : Behaviour
    {
        static bool paused;
        static float pausedAt;
        static float pausedTotal;

        public static float volume = 1f;

        static AudioListener()
        {
            Host.OnReset += () =>
            {
                paused = false;
                pausedAt = 0f;
                pausedTotal = 0f;
                volume = 1f;
            };
        }

        public static bool pause
        {
            get { return paused; }
            set
            {
                if (value == paused) return;
                if (value) pausedAt = Time.unscaledTime;
                else pausedTotal += Time.unscaledTime - pausedAt;
                paused = value;
            }
        }

        // Unscaled seconds spent paused so far (up to now).
        internal static float PausedTime
        {
            get { return pausedTotal + (paused ? Time.unscaledTime - pausedAt : 0f); }
        }
    }
}
