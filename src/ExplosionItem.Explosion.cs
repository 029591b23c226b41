/*
 * Shell hits and buster hits both make the item explode once: it spawns its effect, pushes nearby
 * rigidbodies and hides itself.
 */
using UnityEngine;

public partial class ExplosionItem
{
	private bool exploded;

	public void TakeHit(Transform targetHit, Shell shell)
	{
		this.Explode();
	}

	public void TakeHitBuster(Transform targetHit, GameObject shellObj, IShell shell)
	{
		this.Explode();
	}

	public void Explode()
	{
		// The flag makes repeat hits do nothing, so the effect and the push happen once.
		if (this.exploded)
		{
			return;
		}
		this.exploded = true;
		Vector3 position = base.transform.position;
		if (this.explosionEff)
		{
			Object.Instantiate<GameObject>(this.explosionEff, position, Quaternion.identity);
		}
		foreach (Collider collider in Physics.OverlapSphere(position, this.explosionRadius))
		{
			if (collider.attachedRigidbody)
			{
				// The push weakens with distance and reaches zero at explosionRadius.
				collider.attachedRigidbody.AddExplosionForce(this.explosionForce, position, this.explosionRadius);
			}
		}
		base.gameObject.SetActive(false);
	}
}
