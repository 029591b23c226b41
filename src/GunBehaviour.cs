/*
 * Firing flags of a gun: infinite ammo, blocked fire, bullet start and auto aim.
 */
using UnityEngine;

public class GunBehaviour : MonoBehaviour
{
	public bool infinityAmmo = true;
	public bool blockFire;
	public bool startBulletFire;
	public bool autoAim;
}
