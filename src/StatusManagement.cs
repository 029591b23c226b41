using System;
using UnityEngine;

// Combat flags of an enemy; the invulnerability timers count down with game time.
[Serializable]
public class StatusManagement
{
	public bool dead;
	public bool deadState;
	public bool takeDamageState = true;
	public bool ragdollState;
	public bool stun;
	public bool upperKick;
	public bool attack;
	public float invulnerableUntil;

	public float invulnerableTimer
	{
		get { return Mathf.Max(0f, invulnerableUntil - Time.time); }
		set { invulnerableUntil = Mathf.Max(invulnerableUntil, Time.time + value); }
	}

	public bool invulnerable => invulnerableTimer > 0f;
}
