/*
 * Singleton holding master and sfx volume, both defaulting to 1, plus a mute flag.
 */
using System;

public class Options : SingletonMono<Options>
{
	[Serializable]
	public class Setting
	{
		public float masterVolume = 1f;
		public float sfxVolume = 1f;
	}

	public Setting setting = new Setting();
	public bool isMuteSound;
}
