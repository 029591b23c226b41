using DG.Tweening;
using Rooftop.Data;
using UnityEngine;

// Token: 0x02000038 RID: 56
public class TrapTrigger : MonoBehaviour
{
	// Token: 0x06000219 RID: 537 RVA: 0x00069504 File Offset: 0x00067704
	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			this.currentTrap.ActivateTrap();
		}
	}

	// Token: 0x0600021A RID: 538 RVA: 0x00069524 File Offset: 0x00067724
	public void OnCollisionEnter(Collision collision)
	{
		// Layer 20 always triggers. Other layers trigger only if they are in layerTrigger and a
		// trap is set; a layer-20 hit with no trap throws.
		if (collision.gameObject.layer == 20 || ((1 << collision.gameObject.layer & this.layerTrigger) != 0 && this.currentTrap))
		{
			this.currentTrap.ActivateTrap();
		}
	}

	// Token: 0x04000840 RID: 2112
	public Trap currentTrap;

	// Token: 0x04000841 RID: 2113
	public LayerMask layerTrigger;
}
