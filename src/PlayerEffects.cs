/*
 * Spawns blood and boom prefabs at a point, each handed to DestroySafeAuto with lifeTime. Appear
 * moves this object and replays its particles.
 */
using UnityEngine;

public class PlayerEffects : MonoBehaviour
{
	public GameObject bloodPrefab;
	public GameObject boomPrefab;
	public float lifeTime = 2f;

	public void EffectBlood(Vector3 position)
	{
		Instantiate(bloodPrefab, position, Quaternion.identity).DestroySafeAuto(lifeTime);
	}

	public void MakeBoom(Vector3 position)
	{
		Instantiate(boomPrefab, position, Quaternion.identity).DestroySafeAuto(lifeTime);
	}

	public void Appear(Vector3 position, Quaternion rotation)
	{
		transform.SetPositionAndRotation(position, rotation);
		// GetComponentsInChildren also returns a system on this object itself.
		foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>()) ps.Play();
	}
}
