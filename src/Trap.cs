using UnityEngine;

public abstract class Trap : MonoBehaviour
{
	/// <summary>
	/// Each subclass defines what happens to the object that set off the trap.
	/// </summary>
	public abstract void TriggerEffect(GameObject target);

	public virtual void GetSettings()
	{
	}

	public virtual void ActivateTrap()
	{
	}

	public float delayStart;

	/// <summary>
	/// Traps with this flag are dropped from the activator after one use; the others stay in its
	/// repeat list.
	/// </summary>
	public bool onlyOneUse;

	[HideInInspector]
	public TrapActivator trapActivator;

	/// <summary>
	/// Public flag for outside code; nothing in the game reads or sets it.
	/// </summary>
	[HideInInspector]
	public bool isReady;

	public enum TypeTrap
	{
		Spike,
		Pendulum,
		Fan,
		HingedWall,
		Fire,
		FallFloor,
		Press,
		FloorFan,
		GlassTrap,
		Springboard
	}
}
