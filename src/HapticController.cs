/*
 * Plays a haptic by casting the game's HapticTypes value to the Nice Vibrations enum, so both
 * enums must number their values the same way.
 */
using MoreMountains.NiceVibrations;
using UnityEngine;

public static class HapticController
{
	public static void Haptic(global::HapticTypes type, bool defaultToRegularVibrate, MonoBehaviour coroutineSupport)
	{
		MMVibrationManager.Haptic((MoreMountains.NiceVibrations.HapticTypes)type);
	}
}
