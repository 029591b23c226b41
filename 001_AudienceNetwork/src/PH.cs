using System.Collections.Generic;

// Haptics wrapper: keeps the vibrations it asked the device for.
public static class PH
{
	public static List<string> vibrations = new List<string>();

	public static void VibrateSuccessiveTaps(int taps)
	{
		vibrations.Add("SuccessiveTaps:" + taps);
	}

	public static void VibrateNope()
	{
		vibrations.Add("Nope");
	}
}
