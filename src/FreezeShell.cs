/*
 * Drives an ice shell. LaunchShell starts its particle effect and trail. Hit optionally spawns a
 * pooled ice burst on the target's enemy and deals normal damage if the enemy is alive. The first
 * collision only plays a hit sound and a pooled hit effect, and only for an Enemy-tagged collider
 * that would take positive damage. EnableAutoDestroy destroys the object after 3 seconds unless
 * something is parented under it.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class FreezeShell : MonoBehaviour, IShell
{
	public void LaunchShell(Vector3 positionToWorld)
	{
		this.FX.Play();
		this.trail.gameObject.SetActive(true);
	}

	public void Hit(GameObject target)
	{
		if (SingletonMono<WeaponController>.Instance.HitFX)
		{
			GameObject ancestor = TransformUtil.TakeParent(target.transform, 3, false).gameObject;
			if (ancestor != null)
			{
				// The burst follows the enemy's spawnFXCenter when the ancestor has an
				// EnemyInjuredEffectCtrl. Otherwise it is placed at the ancestor's pose with no
				// parent. Both are scaled to 1.5.
				EnemyInjuredEffectCtrl injuredEffect = ancestor.GetComponent<EnemyInjuredEffectCtrl>();
				if (injuredEffect != null)
				{
					SingletonMono<PoolManager>.Instance.Pool_HitAoeIce.Spawn(injuredEffect.spawnFXCenter.position, injuredEffect.spawnFXCenter.rotation, injuredEffect.transform, new Vector3(1.5f, 1.5f, 1.5f), null, false, true, 0);
				}
				else
				{
					SingletonMono<PoolManager>.Instance.Pool_HitAoeIce.Spawn(ancestor.transform.position, ancestor.transform.rotation, null, new Vector3(1.5f, 1.5f, 1.5f), null, false, true, 0);
				}
			}
		}
		// Damage uses DamageType.Normal, whether or not the effect above was spawned.
		Enemy enemy = target.GetComponentInParent<Enemy>();
		if (enemy)
		{
			if (!enemy.isDead)
			{
				Transform ancestor = TransformUtil.TakeParent(target.transform, 3);
				if (ancestor != null)
				{
					float damage = SingletonMono<WeaponController>.Instance.GetDamage();
					Debug.LogError("toughnessBreak ice shell " + SingletonMono<WeaponController>.Instance.toughnessWeaponBreak);
					enemy.ReceiveDamage(damage, DamageType.Normal, ancestor);
				}
			}
		}
	}

	public void OnCollisionEnter(Collision collision)
	{
		if (!this.isCollision)
		{
			this.isCollision = true;
			Transform ancestor = TransformUtil.TakeParent(collision.transform, 3);
			// This path plays feedback only and deals no damage; damage is applied in Hit.
			if (collision.transform.gameObject.tag == "Enemy" && ancestor != null)
			{
				float damage = SingletonMono<WeaponController>.Instance.GetDamage();
				if (damage > 0f)
				{
					// Three spellings of the normal-hit clip are accepted, and the first match in
					// the list is used. With no match, neither the sound nor the effect plays.
					AudioClip audioClip = SingletonBase<DataAssets>.Instance.SFX.Find((AudioClip o) => o.name == "NormalHit" || o.name == "Normal_Hit" || o.name == "NormalHit_sfx");
					if (audioClip != null)
					{
						SingletonMono<SFXManager>.Instance.PlaySFXWithRandomPitch(audioClip, 1f, 0.95f, 1.05f, false, false);
						// The effect is pushed 0.01 units against knifeDirection from the first
						// contact point, with knifeDirection reversed as its up axis. Its pitch
						// varies between 0.95 and 1.05.
						SingletonMono<PoolManager>.Instance.Pool_HitFX.Spawn(collision.contacts[0].point + -this.knifeDirection * 0.01f, Quaternion.LookRotation(Vector3.left, -this.knifeDirection), SingletonMono<PoolManager>.Instance.HitFXContainer, new Vector3(1.5f, 1.5f, 1.5f), null, false, true, 0);
					}
				}
			}
		}
	}

	public void EnableAutoDestroy()
	{
		if (this.deathTween != null)
		{
			this.deathTween.Kill();
		}
		// Unlike the dynamite version, this destroys the object rather than disabling it. The
		// timer restarts on each call and ignores time scale.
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

	public ParticleSystem FX;

	public TrailRenderer trail;

	public ParticleSystem FXHit;

	public Rigidbody rg;

	[HideInInspector]
	public bool isCollision;

	[HideInInspector]
	public Vector3 knifeDirection;

	private Tween deathTween;
}
