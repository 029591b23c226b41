/*
 * Callers set the damage with InitDamage and the blast values with InitGrenadeType0, then start
 * the fuse with EnableAutoDestroy; Explode reads all of those fields when the delayed call fires.
 */
using System.Linq;
using DG.Tweening;
using UnityEngine;

// A pooled grenade: beeps on its fuse, then damages the enemies in its radius and goes back to the pool.
public class Grenade : MonoBehaviour
{
	public float damage;
	public float bonusDamage;
	public float headshotPercent;
	public float force;
	public float radius;
	public float fuse;
	public float damageScale = 1f;
	public AudioClip beep;
	public AudioClip bounceEffectSfx;

	public void InitDamage(float damage, float bonusDamage, float headshotPercent)
	{
		this.damage = damage;
		this.bonusDamage = bonusDamage;
		this.headshotPercent = headshotPercent;
	}

	public void InitGrenadeType0(float force, float radius, float fuse, float damageScale)
	{
		this.force = force;
		this.radius = radius;
		this.fuse = fuse;
		this.damageScale = damageScale;
	}

	public void EnableAutoDestroy(float delay)
	{
		if (beep != null) AudioSource.PlayClipAtPoint(beep, transform.position);
		// Passing false makes the delay run on scaled time, so slow motion stretches the fuse; a
		// fuse of 2 and a delay of 1 explode after 3 seconds at normal speed.
		DOVirtual.DelayedCall(fuse + delay, Explode, false);
	}

	private void Explode()
	{
		// Distinct stops an enemy with several colliders in range from being hit once per
		// collider.
		foreach (Enemy enemy in Physics.OverlapSphere(transform.position, radius).Select(c => c.GetComponentInParent<Enemy>()).Where(e => e != null && !e.isDead).Distinct().ToList())
		{
			// Damage 40, bonus 10 and scale 1.5 give 75, doubled to 150 when the roll falls under
			// headshotPercent; a value of 20 gives a one in five chance.
			float hit = (damage + bonusDamage) * damageScale * (Random.value * 100f < headshotPercent ? 2f : 1f);
			enemy.ReceiveDamage(hit, DamageType.ForceAttack, enemy.transform);
		}
		// The grenade is deactivated, not destroyed, so its object stays available.
		gameObject.SetActive(false);
	}

	private void OnCollisionEnter(Collision collision)
	{
		if (bounceEffectSfx != null) AudioSource.PlayClipAtPoint(bounceEffectSfx, transform.position);
	}
}
