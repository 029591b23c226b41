/*
 * Explodes a list of bombs one after another: activation starts a coroutine that calls Explode on
 * each bomb, from index 0, and waits delayExplosion seconds after each one.
 */
using System.Collections;
using System.Collections.Generic;
using Rooftop.Data;
using Rooftop.Gridmap;
using UnityEngine;

public class BombsTrap : Trap
{
	public override void ActivateTrap()
	{
		base.StartCoroutine(this.ChainExplosionForward(0, this.delayExplosion));
	}

	public override void GetSettings()
	{
	}

	public override void TriggerEffect(GameObject target)
	{
	}

	public IEnumerator ChainExplosionForward(int index, float delay)
	{
		for (int i = index; i < this.bombs.Count; i++)
		{
			this.bombs[i].Explode();
			yield return new WaitForSeconds(delay);
		}
	}

	public IEnumerator ChainExplosionBack(int index, float delay)
	{
		yield break;
	}

	/// <summary>
	/// Seconds between bombs, also waited after the last one.
	/// </summary>
	public float delayExplosion;

	public List<ExplosionItem> bombs;

	private bool isDetected;
}
