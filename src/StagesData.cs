using System.Collections.Generic;
using UnityEngine;
using static HyperCasual.Core.Settings;

// Per-level presets, indexed by GameManager's LevelNumber.InfinityValue.
[CreateAssetMenu(fileName = "StagesData", menuName = "DataAssets/StagesData")]
public class StagesData : ScriptableObject
{
	public List<LocationPreset> levelLocationPresets = new List<LocationPreset>();
	public List<EnemyPreset> levelEnemyPresets = new List<EnemyPreset>();
	public List<HostagePreset> levelHostagePresets = new List<HostagePreset>();
	public List<BackgroundPreset> levelBackgroundPresets = new List<BackgroundPreset>();

	// The share of its health an enemy gains at the current difficulty (0.5 = +50 %).
	public float EnemyHealthPercentByDifficulty(float health)
	{
		return health > 0f ? GameManager.Instance.DifficultyValue.enemyHealthPercent / 100f : 0f;
	}
}
