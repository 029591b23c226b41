/*
 * Singleton of weapon numbers for damage, explosion radius, drop and bomb rates, headshot chance
 * and toughness, all plain fields. Only GetDamage combines any of them, and the rest are read or
 * written elsewhere.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// The equipped weapon and its upgrades.
public class WeaponController : SingletonMono<WeaponController>
{
	[Serializable]
	public class GrenadeAudio
	{
		public AudioClip sound;
	}

	public string weaponID;
	public float baseDamage = 10f;
	public float temp_upgradeDamageOwnUp = 1f;
	public float upgradeDamageTemp;
	public float IncreaseDynamiteDamage;
	public float percentageToBeHeadshot;
	public float temp_upgradeRadiusExplosionUp = 1f;
	public float IncreaseDynamiteRadius;
	public float increaseRadius;
	public bool hasDynamiteAddDrop1;
	public float dynamiteAddDropRate;
	public float upgradeDynamiteHPDrop;
	public bool hasDynamiteAddBomb;
	public float dynamiteAddBombRate;
	public float upgradeDynamiteBombDrop;
	public float toughnessWeaponBreak;
	public bool HitFX = true;
	public List<GrenadeAudio> grenadeAudios = new List<GrenadeAudio>();

	public float GetDamage()
	{
		// The multiplier applies before the flat bonus. With base 10, multiplier 1.5 and bonus 2,
		// this gives 10 × 1.5 + 2 = 17.
		return baseDamage * temp_upgradeDamageOwnUp + upgradeDamageTemp;
	}
}
