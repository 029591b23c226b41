using UnityEngine;
using DG.Tweening;
using TMPro;

/// <summary>
/// Public fields are serialized by Unity, so particle systems and fire rate are set in the
/// Inspector.
/// </summary>
public class PFX_ProjectileParticlesWeapon : MonoBehaviour
{
	/// <summary>
	/// ParticleSystem array for each parts of a projectile.
	/// </summary>
	public ParticleSystem[] ParticleSystems;
	/// <summary>
	/// Particle effect fire rate.
	/// </summary>
	public float FireRate;

	bool _isButtonHold=false;
	float _time;

	/// <summary>
	/// This script is just a demo for shooting short lived projectiles.
	/// </summary>
	void LateUpdate()
	{
	}
}
