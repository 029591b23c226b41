// Plain stand-in for the outside analytics service the game reports ad events to: keeps them in a list.
using System.Collections.Generic;

public class AnalyticsManager
{
	public static AnalyticsManager instance = new AnalyticsManager();

	public List<string> loggedEvents = new List<string>();

	public void LogAdEvents(string eventName, string abTestVariant, string advId, string networkId, string action, string placement, string lastPlacement)
	{
		loggedEvents.Add(string.Join("|", eventName, abTestVariant, advId, networkId, action, placement, lastPlacement));
	}
}
