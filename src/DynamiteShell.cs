/*
 * Throws a pooled grenade and handles the shell body's own first contact. LaunchShell spawns the
 * grenade from this transform. It sets the grenade's speed, scale, damage and blast radius from
 * WeaponController according to the current weapon id. It then plays the launch sound, gives the
 * grenade's rigidbody an impulse and may roll for item drops. After the first collision,
 * isCollision keeps FixedUpdate holding the body upright. The same collision starts the timer in
 * deathTween and runs the wall and enemy checks; OnDestroy stops that timer.
 */
using System;
using System.Linq;
using DG.Tweening;
using UnityEngine;

public class DynamiteShell : MonoBehaviour, IShell
{
	/// <summary>
	/// After the first collision, this resets the body's up axis to world up on every physics step,
	/// so it stays upright whatever forces act on it.
	/// </summary>
	public void FixedUpdate()
	{
		if (this.isCollision)
		{
			this.rg.transform.up = Vector3.up;
		}
	}

	/// <summary>
	/// Velocity is cleared and the body made kinematic before parenting, so the shell then moves
	/// only with target and physics does not carry it away.
	/// </summary>
	public void Pierce(Transform target)
	{
		this.rg.velocity = Vector3.zero;
		this.rg.isKinematic = true;
		base.transform.SetParent(target);
	}

	public void LaunchShell(Vector3 positionToWorld)
	{
		SingletonMono<PoolManager>.Instance.Pool_Grenade.SetSpawnPoint(base.transform);
		// This only orients the spawned grenade toward positionToWorld; the throw direction itself
		// comes from launchTransform further down.
		Quaternion rotation = Quaternion.LookRotation((positionToWorld - this.rg.transform.position).normalized, Vector3.up);
		float launchSpeed = 20f;
		float grenadeScale = 1f;
		// Type24 doubles both the launch speed (20 to 40) and the uniform spawn scale (1 to 2).
		if (SingletonMono<WeaponController>.Instance.weaponID == "Type24")
		{
			launchSpeed = 40f;
			grenadeScale = 2f;
		}
		GameObject grenadeObject = SingletonMono<PoolManager>.Instance.Pool_Grenade.Spawn(base.transform.position, rotation, SingletonMono<PoolManager>.Instance.GrenadeContainer, new Vector3(grenadeScale, grenadeScale, grenadeScale), null, false, true, 0);
		if (grenadeObject != null)
		{
			Grenade grenade = grenadeObject.GetComponent<Grenade>();
			if (grenade != null)
			{
				// A spatialBlend of 0 makes the sound fully 2D, so maxDistance does not change how
				// loud it is. Volume is sfx times master, so for example 0.5 and 0.8 give 0.4.
				base.GetComponent<AudioSource>().volume = Options.Instance.setting.sfxVolume * Options.Instance.setting.masterVolume;
				base.GetComponent<AudioSource>().pitch = 1f;
				base.GetComponent<AudioSource>().maxDistance = 100f;
				base.GetComponent<AudioSource>().spatialBlend = 0f;
				base.GetComponent<AudioSource>().mute = Options.Instance.isMuteSound;
				base.GetComponent<AudioSource>().Play();
				float radius;
				// For Type23 the extra damage is upgradeDamageTemp times (1 +
				// IncreaseDynamiteDamage), so 10 and 0.5 give 15. The radius is
				// temp_upgradeRadiusExplosionUp * IncreaseDynamiteRadius + 3, so 2 and 1 give 5.
				if (SingletonMono<WeaponController>.Instance.weaponID == "Type23")
				{
					grenade.InitDamage(SingletonMono<WeaponController>.Instance.baseDamage, SingletonMono<WeaponController>.Instance.upgradeDamageTemp * SingletonMono<WeaponController>.Instance.IncreaseDynamiteDamage + SingletonMono<WeaponController>.Instance.upgradeDamageTemp, SingletonMono<WeaponController>.Instance.percentageToBeHeadshot);
					radius = SingletonMono<WeaponController>.Instance.temp_upgradeRadiusExplosionUp * SingletonMono<WeaponController>.Instance.IncreaseDynamiteRadius + 3f;
				}
				else
				{
					// Other weapons scale the base damage by temp_upgradeDamageOwnUp and pass
					// upgradeDamageTemp through unchanged.
					grenade.InitDamage(SingletonMono<WeaponController>.Instance.baseDamage * SingletonMono<WeaponController>.Instance.temp_upgradeDamageOwnUp, SingletonMono<WeaponController>.Instance.upgradeDamageTemp, SingletonMono<WeaponController>.Instance.percentageToBeHeadshot);
					if (SingletonMono<WeaponController>.Instance.weaponID == "Type24")
					{
						// The Type24 radius is temp * 2.5 * (increaseRadius + 1.5); with temp 2
						// and increaseRadius 0.5 that is 5 * 2 = 10.
						radius = SingletonMono<WeaponController>.Instance.temp_upgradeRadiusExplosionUp * 2.5f;
						radius *= SingletonMono<WeaponController>.Instance.increaseRadius + 1.5f;
					}
					else
					{
						radius = SingletonMono<WeaponController>.Instance.temp_upgradeRadiusExplosionUp * 1.5f;
					}
				}
				grenade.InitGrenadeType0(launchSpeed, radius, 0f, 1f);
				// The beep is chosen in this order: the first grenadeAudios entry, then an SFX
				// clip named weaponID + "_beep1", then "DefaultBeepSFX". It stays null if none of
				// these is found.
				if (SingletonMono<WeaponController>.Instance.grenadeAudios.Count > 0)
				{
					grenade.beep = SingletonMono<WeaponController>.Instance.grenadeAudios[0].sound;
				}
				else
				{
					AudioClip audioClip = SingletonBase<DataAssets>.Instance.SFX.Where((AudioClip e) => e.name == SingletonMono<WeaponController>.Instance.weaponID + "_beep1").FirstOrDefault<AudioClip>();
					if (audioClip != null)
					{
						grenade.beep = audioClip;
					}
					else
					{
						grenade.beep = SingletonBase<DataAssets>.Instance.SFX.FirstOrDefault((AudioClip e) => e.name == "DefaultBeepSFX");
					}
				}
				grenade.bounceEffectSfx = SingletonBase<DataAssets>.Instance.SFX.FirstOrDefault((AudioClip e) => e.name == "Dynamite_bounce_sfx");
				Rigidbody grenadeBody = grenadeObject.GetComponentInChildren<Rigidbody>();
				if (grenadeBody != null)
				{
					// The velocity is cleared so that the impulse alone decides the throw.
					grenadeBody.velocity = Vector3.zero;
					grenadeBody.isKinematic = false;
					// The direction is up plus launchTransform.forward and is not normalized. With
					// a horizontal forward this aims 45 degrees upward with length about 1.41, so
					// at speed 20 the impulse is about 80 * 1.41 = 113.
					grenadeBody.AddForce((Vector3.up + this.launchTransform.forward) * launchSpeed * 4f, ForceMode.Impulse);
					grenadeBody.AddTorque(Vector3.left * 2f, ForceMode.Impulse);
					if (SingletonMono<WeaponController>.Instance.hasDynamiteAddDrop1)
					{
						// The drop chance is the base rate plus the upgrade rate, rolled at the
						// grenade's spawn position.
						SingletonMono<GameManager>.Instance.RandomConditionToSpawnHPItem(grenadeObject.transform.position, SingletonMono<WeaponController>.Instance.dynamiteAddDropRate + SingletonMono<WeaponController>.Instance.upgradeDynamiteHPDrop, 0, null);
					}
					bool hasDynamiteAddBomb = SingletonMono<WeaponController>.Instance.hasDynamiteAddBomb;
					if (hasDynamiteAddBomb)
					{
						// This roll is separate from the HP roll above, so one throw can trigger
						// both.
						SingletonMono<GameManager>.Instance.RandomConditionToSpawnMulliganItem(grenadeObject.transform.position, SingletonMono<WeaponController>.Instance.dynamiteAddBombRate + SingletonMono<WeaponController>.Instance.upgradeDynamiteBombDrop);
					}
				}
				grenade.EnableAutoDestroy(1f);
				NextTurn.InjectWeaponTime(0.2f);
			}
		}
	}

	/// <summary>
	/// Killing any earlier tween means repeated calls restart the 3 second timer instead of
	/// stacking callbacks. The final true makes the delay ignore Time.timeScale.
	/// </summary>
	public void EnableAutoDestroy()
	{
		if (this.deathTween != null)
		{
			this.deathTween.Kill();
		}
		this.deathTween = DOVirtual.DelayedCall(3f, delegate
		{
			// The object is disabled only when nothing is parented under it.
			if (base.transform.childCount <= 0)
			{
				base.gameObject.SetActive(false);
			}
		}, true);
	}

	public void RotateKnife()
	{
		// The sign of the angle around world forward, between the velocity direction and
		// rotateAxis.right, picks the spin direction. Mathf.Sign returns 1 for zero, so a zero
		// angle spins positively.
		float spinDirection = Mathf.Sign(Vector3.SignedAngle(this.rg.velocity.normalized, this.rotateAxis.right, Vector3.forward));
		// This loops forever, adding 300 degrees around local z every 0.5 seconds after a 0.1
		// second delay.
		this.rotateAxis.transform.DOLocalRotate(new Vector3(0f, 0f, spinDirection * 300f), 0.5f, RotateMode.LocalAxisAdd).SetLoops(-1).SetDelay(0.1f);
	}

	public void Hit(GameObject target)
	{
		bool hitFX = SingletonMono<WeaponController>.Instance.HitFX;
		// The effect is spawned only while the global HitFX switch is on. It is parented to the
		// transform TakeParent returns and destroyed after 3 seconds.
		if (hitFX)
		{
			Transform parent = TransformUtil.TakeParent(target.transform, 3);
			UnityEngine.Object.Instantiate<GameObject>(this.HitFX, base.transform.position, Quaternion.identity, parent).DestroySafeAuto(3f);
		}
	}

	public void OnCollisionEnter(Collision collision)
	{
		// Only the first collision is handled; later contacts change nothing.
		if (!this.isCollision)
		{
			this.isCollision = true;
			this.EnableAutoDestroy();
			this.hitPart = this.rg;
			this.knifeDirection = this.rg.transform.up;
			// When a wall or shield is ahead, the body is frozen and CheckCollisionWall raycasts
			// again and deactivates the object. This method keeps running afterwards, so the enemy
			// check below still happens in the same call.
			if (this.DetectedHitWall())
			{
				this.checkWall = true;
				this.rg.isKinematic = true;
				this.rg.velocity = Vector3.zero;
				this.rg.useGravity = false;
				this.CheckCollisionWall();
			}
			// The tag must be on the collided transform itself, while the Enemy component may sit
			// on a parent. The enemy field is overwritten even when the lookup returns null.
			if (collision.transform.gameObject.tag == "Enemy")
			{
				Enemy hitEnemy = collision.transform.GetComponentInParent<Enemy>();
				this.enemy = hitEnemy;
				if (hitEnemy != null)
				{
					if (!hitEnemy.isDead)
					{
						Transform part = TransformUtil.TakeParent(collision.transform, 3);
						if (part != null)
						{
							// Damage is applied only to a living enemy and only when TakeParent
							// finds a part to pass as the hit location.
							float damage = SingletonMono<WeaponController>.Instance.GetDamage();
							hitEnemy.ReceiveDamage(damage, DamageType.ForceAttack, part);
						}
					}
				}
			}
		}
	}

	public bool DetectedHitWall()
	{
		RaycastHit raycastHit;
		// The ray is cast 2 units along the shell's right axis, against the "hit" layer mask only,
		// and trigger colliders count.
		bool hitOnLayer = Physics.Raycast(base.transform.position, base.transform.right, out raycastHit, 2f, LayerMask.GetMask(new string[]
		{
			"hit"
		}), QueryTriggerInteraction.Collide);
		bool result;
		if (hitOnLayer)
		{
			// Only the nearest hit is tested. It counts as a wall if it is on layer 6 tagged
			// "wall", or on layer 12 tagged "Shield".
			result = ((raycastHit.transform.gameObject.layer == 6 && raycastHit.transform.gameObject.tag == "wall") || (raycastHit.transform.gameObject.layer == 12 && raycastHit.transform.gameObject.tag == "Shield"));
		}
		else
		{
			result = false;
		}
		return result;
	}

	private void CheckCollisionWall()
	{
		if (this.DetectedHitWall())
		{
			this.rg.isKinematic = true;
			this.hitPart = this.rg;
			this.knifeDirection = this.rg.transform.up;
			this.checkWall = true;
			// Deactivating here ends the shell at once, before the 3 second timer fires.
			base.gameObject.SetActive(false);
		}
	}

	public void OnDestroy()
	{
		// Stops the pending timer so its callback cannot run on a destroyed object.
		this.deathTween.Kill();
	}

	public GameObject trail;

	public GameObject HitFX;

	/// <summary>
	/// Its forward axis sets the horizontal part of the grenade's throw impulse.
	/// </summary>
	public Transform launchTransform;

	public GameObject model;

	/// <summary>
	/// Spun by RotateKnife; its right axis is compared with the velocity to choose the spin
	/// direction.
	/// </summary>
	public Transform rotateAxis;

	public Rigidbody rg;

	[HideInInspector]
	public bool isCollision;

	/// <summary>
	/// Set to the body's up axis at the moment of first contact.
	/// </summary>
	[HideInInspector]
	public Vector3 knifeDirection;

	private Tween deathTween;

	[HideInInspector]
	public Enemy enemy;

	[HideInInspector]
	public Rigidbody hitPart;

	[HideInInspector]
	public bool checkWall;
}
