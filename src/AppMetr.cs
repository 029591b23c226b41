using System.Collections.Generic;

// Plain stand-in for the AppMetrica analytics service: keeps the events it reported.
public class AppMetr
{
	public static AppMetr Instance = new AppMetr();
	public List<string> events = new List<string>();

	public void EnemyDie(string stateLocation, string location, string scene)
	{
		events.Add("EnemyDie:" + stateLocation + ":" + location + ":" + scene);
	}

	public void EnemyHit(string stateLocation, string location, string scene)
	{
		events.Add("EnemyHit:" + stateLocation + ":" + location + ":" + scene);
	}
}
