using System;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Lightning shell: plays a laser effect on launch and attaches flash and enemy effects on hit;
/// collisions only set a flag.
/// </summary>
public class LightingShell : MonoBehaviour, IShell
{
	public void LaunchShell(Vector3 positionToWorld)
	{
		// The effect faces opposite the current velocity.
		FXManager.Instance.SpawnLaserGunEffect(this.rg.transform.position, Quaternion.LookRotation(-this.rg.velocity).eulerAngles, SingletonMono<PoolManager>.Instance.FXContainer);
	}

	public void Hit(GameObject target)
	{
		bool hitFX = SingletonMono<WeaponController>.Instance.HitFX;
		if (hitFX)
		{
			Transform parent = TransformUtil.TakeParent(target.transform, 3);
			UnityEngine.Object.Instantiate<ParticleSystem>(this.FXHitMuzzleFlash, this.rg.transform.position, Quaternion.identity, parent).gameObject.DestroySafeAuto(3f);
			// The enemy effect is parented to the struck object itself, while the flash goes to
			// its ancestor three levels up.
			UnityEngine.Object.Instantiate<GameObject>(this.FXOnEnemy, this.rg.transform.position, Quaternion.identity, target.transform).DestroySafeAuto(3f);
		}
	}

	public void OnCollisionEnter(Collision collision)
	{
		bool hitWall = this.isCollision;
		if (!hitWall)
		{
			this.isCollision = true;
		}
	}

	public void EnableAutoDestroy()
	{
		bool flag = this.deathTween != null;
		if (flag)
		{
			this.deathTween.Kill();
		}
		this.deathTween = DOVirtual.DelayedCall(3f, delegate
		{
			bool flag2 = base.transform.childCount <= 0;
			if (flag2)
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
