using UnityEngine;

public class SnapFinger : MonoBehaviour
{
	// Every living enemy in the scene dies at once.
	public void KillAll()
	{
		foreach (Enemy enemy in FindObjectsOfType<Enemy>()) enemy.InstantDead();
	}
}
