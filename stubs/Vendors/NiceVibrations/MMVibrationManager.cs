// Stand-in for Nice Vibrations' MMVibrationManager and HapticTypes (MoreMountains.NiceVibrations), written for this project's build; not the maker's code.
// Haptics is a device: this plain stand-in vibrates nothing, it records what was asked for so a test can read it.
using System;

namespace MoreMountains.NiceVibrations
{
    /// <summary>The haptic patterns the game names (same names and order as the game's own HapticTypes, so a cast by value maps one to the other).</summary>
    public enum HapticTypes
    {
        Selection,
        Success,
        Warning,
        Failure,
        LightImpact,
        MediumImpact,
        HeavyImpact
    }

    public static class MMVibrationManager
    {
        static MMVibrationManager()
        {
            // Host.Reset() forgets the scene; the recorded haptics go with it.
            UnityEngine.Host.OnReset += Reset;
        }

        /// <summary>The last haptic asked for; null before any.</summary>
        public static HapticTypes? LastHaptic { get; private set; }

        /// <summary>How many haptics (of any kind, Vibrate included) were asked for.</summary>
        public static int HapticCount { get; private set; }

        /// <summary>Whether the last haptic was a plain vibration (Vibrate) rather than a pattern.</summary>
        public static bool LastWasVibrate { get; private set; }

        public static void Haptic(HapticTypes type)
        {
            LastHaptic = type;
            LastWasVibrate = false;
            HapticCount++;
        }

        public static void Vibrate()
        {
            LastWasVibrate = true;
            HapticCount++;
        }

        /// <summary>Host side: forget what was recorded.</summary>
        public static void Reset()
        {
            LastHaptic = null;
            LastWasVibrate = false;
            HapticCount = 0;
        }
    }
}
