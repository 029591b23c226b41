using UnityEngine;

// Token: 0x02000035 RID: 53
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
	/// Public flag for outside code; no shown member reads or sets it.
	/// </summary>
	[HideInInspector]
	public bool isReady;

	// Token: 0x02000146 RID: 326
	public enum TypeTrap
	{
		// Token: 0x04000821 RID: 2081
		Spike,
		// Token: 0x04000822 RID: 2082
		Pendulum,
		// Token: 0x04000823 RID: 2083
		Fan,
		// Token: 0x04000824 RID: 2084
		HingedWall,
		// Token: 0x04000825 RID: 2085
		Fire,
		// Token: 0x04000826 RID: 2086
		FallFloor,
		// Token: 0x04000827 RID: 2087
		Press,
		// Token: 0x04000828 RID: 2088
		FloorFan,
		// Token: 0x04000829 RID: 2089
		GlassTrap,
		// Token: 0x0400082A RID: 2090
		Springboard
	}
}
