/*
 * Static game state shared by all scripts: the current location names, the chosen ability list and
 * the vibration setting.
 */
using System;

public static class DataManager
{
	public static string CurrentLocation = "";
	public static string CurrentStateLocation = "";
	public static AbilityList abilityList = new AbilityList();
	public static Setting setting = new Setting();

	[Serializable]
	public class Setting
	{
		public bool vibration = true;
	}

	// The player's chosen ability; index points into names.
	[Serializable]
	public class AbilityList
	{
		public int index;
		public string[] names = new string[0];
		public float maximumHitPoints = 330f;
		public bool vibration;
		public Action onUIAnimation;

		public string ReturnAbilityName()
		{
			// An index past the end, for example 3 with two names, gives an empty string.
			return index < names.Length ? names[index] : "";
		}

		public float PercentOfMaximumHitPoints(float hitPoints)
		{
			// With the default maximum of 330, 165 hit points give 50.
			return hitPoints / maximumHitPoints * 100f;
		}

		public void PlayUIAnimationEvent()
		{
			onUIAnimation?.Invoke();
		}
	}
}
