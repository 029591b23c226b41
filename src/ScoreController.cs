/*
 * Static access point to a WeaponHandler reference set in the inspector.
 */
using UnityEngine;

public class ScoreController : MonoBehaviour
{
	public static ScoreController instance;
	public WeaponHandler weaponHandler;

	private void Awake()
	{
		instance = this;
	}
}
