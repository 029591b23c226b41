/*
 * Fires its trap when the player enters the trigger, or when an object collides whose layer is 20
 * or is in layerTrigger.
 */
using DG.Tweening;
using Rooftop.Data;
using UnityEngine;

public class TrapTrigger : MonoBehaviour
{
	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			this.currentTrap.ActivateTrap();
		}
	}

	public void OnCollisionEnter(Collision collision)
	{
		// The mask test shifts 1 by the layer number, so layer 9 checks bit 512.
		if (collision.gameObject.layer == 20 || ((1 << collision.gameObject.layer & this.layerTrigger) != 0 && this.currentTrap))
		{
			this.currentTrap.ActivateTrap();
		}
	}

	public Trap currentTrap;

	public LayerMask layerTrigger;
}
