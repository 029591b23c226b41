public static class XCalc
{
	// True while the player's controls are switched off in the settings.
	public static bool deactivate;
}
