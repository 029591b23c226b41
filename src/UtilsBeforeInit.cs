/*
 * Picks a uniformly random element; an empty list makes the indexer throw.
 */
using System.Collections.Generic;

public static class UtilsBeforeInit
{
	public static T Random<T>(IList<T> items)
	{
		return items[UnityEngine.Random.Range(0, items.Count)];
	}
}
