using DG.Tweening;
using UnityEngine;

// Stops the particles and hides the object once they have faded.
public class ParticlesDespawner : MonoBehaviour
{
	public float fadeTime = 1f;

	public void Despawn()
	{
		foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>()) ps.Stop();
		DOVirtual.DelayedCall(fadeTime, () => gameObject.SetActive(false));
	}
}
