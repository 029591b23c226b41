/*
 * Drives a lightning shell. LaunchShell spawns a laser effect at the body, facing opposite its
 * velocity. Hit, when the global HitFX switch is on, adds a muzzle flash under the transform
 * TakeParent returns and an effect under the target itself, each removed after 3 seconds. A
 * collision only sets isCollision. EnableAutoDestroy destroys the object 3 seconds later if
 * nothing is parented under it.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class LightingShell : MonoBehaviour, IShell
{
	public void LaunchShell(Vector3 positionToWorld)
	{
		FXManager.Instance.SpawnLaserGunEffect(this.rg.transform.position, Quaternion.LookRotation(-this.rg.velocity).eulerAngles, SingletonMono<PoolManager>.Instance.FXContainer);
	}

	public void Hit(GameObject target)
	{
		if (SingletonMono<WeaponController>.Instance.HitFX)
		{
			Transform parent = TransformUtil.TakeParent(target.transform, 3);
			UnityEngine.Object.Instantiate<ParticleSystem>(this.FXHitMuzzleFlash, this.rg.transform.position, Quaternion.identity, parent).gameObject.DestroySafeAuto(3f);
			// This effect is parented directly to the hit object, unlike the flash above, so it
			// follows that exact part.
			UnityEngine.Object.Instantiate<GameObject>(this.FXOnEnemy, this.rg.transform.position, Quaternion.identity, target.transform).DestroySafeAuto(3f);
		}
	}

	public void OnCollisionEnter(Collision collision)
	{
		if (!this.isCollision)
		{
			this.isCollision = true;
		}
	}

	public void EnableAutoDestroy()
	{
		if (this.deathTween != null)
		{
			this.deathTween.Kill();
		}
		// Any earlier timer is killed first, so only the latest call's 3 second countdown can
		// destroy the object.
		this.deathTween = DOVirtual.DelayedCall(3f, delegate
		{
			if (base.transform.childCount <= 0)
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}, true);
	}

	public void OnDestroy()
	{
		this.deathTween.Kill();
	}

	public GameObject FX;

	public ParticleSystem FXHitImpact;

	public ParticleSystem FXHitMuzzleFlash;

	public GameObject FXOnEnemy;

	public Rigidbody rg;

	[HideInInspector]
	public bool isCollision;

	[HideInInspector]
	public Vector3 knifeDirection;

	private Tween deathTween;
}
