using UnityEngine;

public class PlayerCharacteristics : MonoBehaviour
{
	public static PlayerCharacteristics instance;
	// One-chance mode: the boss can not be defeated by running its HP out.
	public bool oneChance;

	private void Awake()
	{
		instance = this;
	}
}
