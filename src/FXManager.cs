/*
 * Spawns the laser gun effect at a position and rotation under a parent, then destroys it after
 * lifeTime seconds.
 */
using UnityEngine;

public class FXManager : SingletonMono<FXManager>
{
	public GameObject laserGunEffect;
	public float lifeTime = 3f;

	public GameObject SpawnLaserGunEffect(Vector3 position, Vector3 eulerAngles, Transform parent)
	{
		GameObject fx = Instantiate(laserGunEffect, position, Quaternion.Euler(eulerAngles), parent);
		fx.DestroySafeAuto(lifeTime);
		return fx;
	}
}
