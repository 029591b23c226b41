using UnityEngine;

public class EnemyStats : MonoBehaviour
{
	// The loading screen waits for this before it goes on.
	public static bool loaded;

	private void Awake()
	{
		loaded = true;
	}
}
