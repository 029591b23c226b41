using System.Collections.Generic;

// Plain stand-in for the haptics device: keeps the vibrations it asked for.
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
