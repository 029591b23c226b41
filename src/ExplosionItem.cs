using System;
using Rooftop.Data;
using UnityEngine;

// Token: 0x0200003A RID: 58
public partial class ExplosionItem : MonoBehaviour, IDamageable
{
	private void Start()
	{
	}

	/// <summary>
	/// Marks whether the item is a plain explosive or part of a trap chain.
	/// </summary>
	public ExplosionItem.Type type;

	public GameObject explosionEff;

	/// <summary>
	/// explosionRadius and explosionForce set the reach and push of the blast.
	/// </summary>
	public float explosionRadius;

	public float explosionForce;

	// Token: 0x0200014A RID: 330
	public enum Type
	{
		// Token: 0x0400083A RID: 2106
		Default,
		// Token: 0x0400083B RID: 2107
		Trap
	}
}
