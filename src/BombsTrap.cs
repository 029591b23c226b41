using System.Collections;
using System.Collections.Generic;
using Rooftop.Data;
using Rooftop.Gridmap;
using UnityEngine;

// Token: 0x02000039 RID: 57
public class BombsTrap : Trap
{
	// Token: 0x0600021C RID: 540 RVA: 0x00069585 File Offset: 0x00067785
	public override void ActivateTrap()
	{
		// The chain starts from the first bomb, with the configured delay between explosions.
		base.StartCoroutine(this.ChainExplosionForward(0, this.delayExplosion));
	}

	// Token: 0x0600021D RID: 541 RVA: 0x000030B0 File Offset: 0x000012B0
	public override void GetSettings()
	{
	}

	// Token: 0x0600021E RID: 542 RVA: 0x0006959C File Offset: 0x0006779C
	public override void TriggerEffect(GameObject target)
	{
	}

	// Token: 0x0600021F RID: 543 RVA: 0x000695A0 File Offset: 0x000677A0
	public IEnumerator ChainExplosionForward(int index, float delay)
	{
		// Index is the current position in bombs, and delay is the wait before the next one.
		for (int i = index; i < this.bombs.Count; i++)
		{
			this.bombs[i].Explode();
			yield return new WaitForSeconds(delay);
		}
	}

	// Token: 0x06000220 RID: 544 RVA: 0x000695C8 File Offset: 0x000677C8
	public IEnumerator ChainExplosionBack(int index, float delay)
	{
		yield break;
	}

	// Token: 0x04000842 RID: 2114
	public float delayExplosion;

	// Token: 0x04000843 RID: 2115
	public List<ExplosionItem> bombs;

	// Token: 0x04000844 RID: 2116
	private bool isDetected;
}
