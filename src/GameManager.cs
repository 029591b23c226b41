/*
 * Holds the level counter, main camera, background material and difficulty values, and spawns
 * health or mulligan pickups by chance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameManager : SingletonMono<GameManager>
{
	// The level number; past the last preset the presets repeat (InfinityValue).
	[Serializable]
	public class LevelCounter
	{
		public int Value;
		public int presetsCount;

		/// <summary>
		/// With 10 presets, level 23 maps to preset 3; with no presets, the level is used as it is.
		/// </summary>
		public int InfinityValue => presetsCount > 0 ? Value % presetsCount : Value;
	}

	[Serializable]
	public class HelicopterDamage
	{
		public float damage;
	}

	[Serializable]
	public class Difficulty
	{
		// Indexed by the shooter's damage id.
		public List<HelicopterDamage> ListHelicopterDamage = new List<HelicopterDamage>();
		public float enemyHealthPercent;
	}

	public Player Player;
	public LevelCounter LevelNumber = new LevelCounter();
	public Camera MainCamera;
	public Material BackgroundMaterial;
	public Difficulty DifficultyValue = new Difficulty();
	public GameObject[] hpItems;
	public GameObject mulliganItem;

	// chance is 0..1.
	public void RandomConditionToSpawnHPItem(Vector3 position, float chance, int itemIndex, Transform parent)
	{
		// Random.value lies between 0 and 1, so a chance of 0.25 spawns about one time in four and
		// a chance of 0 never spawns; itemIndex chooses the prefab in hpItems.
		if (UnityEngine.Random.value < chance) Instantiate(hpItems[itemIndex], position, Quaternion.identity, parent);
	}

	public void RandomConditionToSpawnMulliganItem(Vector3 position, float chance)
	{
		// Unlike health items, the mulligan item spawns with no parent, at the scene root.
		if (UnityEngine.Random.value < chance) Instantiate(mulliganItem, position, Quaternion.identity);
	}
}
