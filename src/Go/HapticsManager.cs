/*
 * Plays a light impact haptic through the Nice Vibrations manager.
 */
using MoreMountains.NiceVibrations;

namespace Go
{
	public static class HapticsManager
	{
		public static void LightImpact()
		{
			MMVibrationManager.Haptic(MoreMountains.NiceVibrations.HapticTypes.LightImpact);
		}
	}
}
