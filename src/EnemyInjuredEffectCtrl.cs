/*
 * Holds one transform, spawnFXCenter, for an enemy's injured effects.
 */
using UnityEngine;

public class EnemyInjuredEffectCtrl : MonoBehaviour
{
	public Transform spawnFXCenter;
}
