// Plain stand-in for the outside analytics service that takes feedback events: keeps them in a list.
using System.Collections.Generic;

public class Analytics
{
	private static readonly Analytics instance = new Analytics();

	public List<string> feedbackEvents = new List<string>();

	public static Analytics Instance()
	{
		return instance;
	}

	public void LogFeedbackEvent(string feedback)
	{
		feedbackEvents.Add(feedback);
	}
}
