/*
 * Stops the drone's tweens: both vane rotations, its own transform's and each vane's.
 */
using DG.Tweening;
using UnityEngine;

public partial class Drone
{
	public GunBehaviour gun;

	public void DestroyTween()
	{
		tRotationVanes1?.Kill();
		tRotationVanes2?.Kill();
		transform.DOKill();
		foreach (GameObject vane in vanes) vane.transform.DOKill();
	}
}
