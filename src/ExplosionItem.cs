/*
 * Holds inspector settings for an exploding object: its effect prefab, radius, force and kind.
 */
using System;
using Rooftop.Data;
using UnityEngine;

public partial class ExplosionItem : MonoBehaviour, IDamageable
{
	private void Start()
	{
	}

	public ExplosionItem.Type type;

	public GameObject explosionEff;

	public float explosionRadius;

	public float explosionForce;

	public enum Type
	{
		Default,
		Trap
	}
}
