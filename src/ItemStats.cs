/*
 * Keeps item statistics in memory, adding to each one or replacing it, and can also write it to
 * PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ItemStats
{
	public enum Params
	{
		kills,
		killsPerLevel,
		totalRunEnemyLevelStats
	}

	public static Dictionary<Params, float> values = new Dictionary<Params, float>();

	public static void ChangeStat(Params stat, float value, bool replace, bool save)
	{
		// A missing stat reads as 0, so adding 3 to it gives 3.
		values.TryGetValue(stat, out float current);
		values[stat] = replace ? value : current + value;
		if (save)
		{
			PlayerPrefs.SetFloat("ItemStats." + stat, values[stat]);
		}
	}
}
