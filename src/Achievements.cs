// Plain stand-in for the platform achievements service: counts the progress reported to it.
using System.Collections.Generic;

public class Achievements
{
	public static Achievements instance = new Achievements();
	public Dictionary<int, int> killProgress = new Dictionary<int, int>();

	public void DoneOnKilledEnemy(int achievementId)
	{
		killProgress.TryGetValue(achievementId, out int count);
		killProgress[achievementId] = count + 1;
	}
}
