/*
 * Unity component pairing a TypeCondition selection with effect prefabs, flight flags, and
 * dynamite force and radius. Its public methods each take an Enemy, and Dynamite also takes a
 * shell GameObject. The methods returning IEnumerator have the shape Unity runs as coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public partial class Condition : MonoBehaviour
{
	public void Start()
	{
	}

	public void Freeze(Enemy enemy)
	{
	}

	private IEnumerator FreezeCoroutine(Enemy enemy)
	{
		return null;
	}

	public void SetFrozenMaterial(Renderer renderer)
	{
	}

	public void FrozenExplosion(Vector3 explosionCenter, Quaternion originalObjectRotation)
	{
	}

	public void SetRgGravity(Rigidbody[] rigidbodys, bool state)
	{
	}

	public void Shocked(Enemy enemy)
	{
	}

	public void ShockedCoroutine(Enemy enemy)
	{
	}

	private IEnumerator FlashShock(SkinnedMeshRenderer mesh, Material firstMat, float speed, Enemy enemy)
	{
		return null;
	}

	public void Thanos(Enemy enemy)
	{
	}

	public void SetThanosMaterial(Renderer renderer, Enemy enemy)
	{
	}

	public void Dynamite(Enemy enemy, GameObject shell)
	{
	}

	private IEnumerator DynamiteCoroutine(Enemy enemy, GameObject shell)
	{
		return null;
	}

	/// <summary>
	/// None is declared first, so it has the value 0 and is what typeCondition holds when nothing
	/// assigns it.
	/// </summary>
	public enum TypeCondition
	{
		None,
		Dynaite,
		Freeze,
		Shocked,
		Thanos
	}

	public TypeCondition typeCondition;

	public GameObject burningFX;

	public GameObject frozenPartsPrefab;

	/// <summary>
	/// HideInInspector keeps these public fields serialized but hidden from the Inspector, so their
	/// values come from code at runtime.
	/// </summary>
	[HideInInspector]
	public bool isFly;

	[HideInInspector]
	public bool isStartFly;

	[HideInInspector]
	public float dynamiteForce;

	[HideInInspector]
	public float dynamiteRadius;

	/// <summary>
	/// Keeping the returned Coroutine handle allows the running routine to be stopped later with
	/// StopCoroutine.
	/// </summary>
	public Coroutine flashCor;
}
