// Plain stand-in for the Firebase analytics service: keeps the logged events in a list.
using System.Collections.Generic;

public static class FireBase
{
	public static List<string> loggedEvents = new List<string>();

	public static void Log(string eventName, string parameter)
	{
		loggedEvents.Add(eventName + ":" + parameter);
	}
}
