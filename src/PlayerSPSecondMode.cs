using UnityEngine;

public class PlayerSPSecondMode : MonoBehaviour
{
	// Set once a hit has been absorbed in super-power mode.
	public bool healingDefence;

	public GameObject blockEffect;

	public void BlockActiveKill(Vector3 position)
	{
		Object.Instantiate<GameObject>(this.blockEffect, position, Quaternion.identity);
	}
}
