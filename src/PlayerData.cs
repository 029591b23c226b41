/*
 * Shared instance whose save writes pending PlayerPrefs changes to disk.
 */
using UnityEngine;

public class PlayerData
{
	public static PlayerData instance = new PlayerData();

	public void save()
	{
		PlayerPrefs.Save();
	}
}
