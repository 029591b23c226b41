/*
 * Drops the listed platforms by turning on their gravity, and gives each platform a DestroyOfSelf
 * component when the trap is reusable.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class FallFloorTrap : Trap
{
	public override void ActivateTrap()
	{
		foreach (Rigidbody rigidbody in this.platforms)
		{
			rigidbody.useGravity = true;
			// This runs once per loop pass, so it is scheduled once per platform with delayStart.
			Invoke("TriggerEffect", this.delayStart);
			if (!this.onlyOneUse)
			{
				rigidbody.gameObject.AddComponent<DestroyOfSelf>();
			}
		}
	}

	public override void GetSettings()
	{
	}

	public override void TriggerEffect(GameObject target)
	{
	}

	public List<Rigidbody> platforms;
}
