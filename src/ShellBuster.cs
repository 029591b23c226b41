/*
 * Per-object data with an owner, damage multipliers and two flags, but no behavior.
 */
using UnityEngine;

public class ShellBuster : MonoBehaviour
{
	public GameObject shellOwner;
	public int multiplierDamage;
	public float multiplierDamagePercent;
	public bool fish;
	public bool flashLight;
}
