using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

// Token: 0x0200003B RID: 59
public class FallFloorTrap : Trap
{
	// Token: 0x06000227 RID: 551 RVA: 0x000699E4 File Offset: 0x00067BE4
	public override void ActivateTrap()
	{
		// Turning on gravity makes each platform fall.
		foreach (Rigidbody rigidbody in this.platforms)
		{
			rigidbody.useGravity = true;
			// This Invoke is inside the loop, so it is scheduled once per platform.
			Invoke("TriggerEffect", this.delayStart);
			if (!this.onlyOneUse)
			{
				// Reusable traps add DestroyOfSelf to each falling platform; one-use platforms are
				// left in place.
				rigidbody.gameObject.AddComponent<DestroyOfSelf>();
			}
		}
	}

	// Token: 0x06000228 RID: 552 RVA: 0x000030B0 File Offset: 0x000012B0
	public override void GetSettings()
	{
	}

	// Token: 0x06000229 RID: 553 RVA: 0x000030B0 File Offset: 0x000012B0
	public override void TriggerEffect(GameObject target)
	{
	}

	// Token: 0x04000848 RID: 2120
	public List<Rigidbody> platforms;
}
