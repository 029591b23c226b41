// Stand-in for Nice Vibrations' MMVibrationManager and HapticTypes (MoreMountains.NiceVibrations), written for this project's build; not the maker's code.
// Haptics is a device: this plain stand-in vibrates nothing, it records what was asked for so a test can read it.
using System;

namespace MoreMountains.NiceVibrations
{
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

        public static HapticTypes? LastHaptic { get; private set; }

        public static int HapticCount { get; private set; }

        public static void Haptic(HapticTypes type)
        {
            LastHaptic = type;
            HapticCount++;
        }

        public static void Reset()
        {
            LastHaptic = null;
            HapticCount = 0;
        }
    }
}
