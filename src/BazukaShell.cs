/*
 * Implements IShell with inspector references to a trail, launch effect, hit effect, graphic,
 * model, rigidbody and target, plus hidden fields that record whether a collision happened, the
 * hit direction, enemy, part and wall state.
 */
using DG.Tweening;
using UnityEngine;

public partial class BazukaShell : MonoBehaviour, IShell
{
	public void LaunchShell(Vector3 positionToWorld)
	{
	}

	public void Hit(GameObject target)
	{
	}

	public GameObject trail;

	public ParticleSystem launchEffect;

	public GameObject HitFX;

	public GameObject graphic;

	public GameObject model;

	public Rigidbody rg;

	public GameObject target;

	[HideInInspector]
	public bool isCollision;

	[HideInInspector]
	public Vector3 knifeDirection;

	private bool isLaunch;

	private Tween calculatedPathTween;

	private Tween deathTween;

	[HideInInspector]
	public Enemy enemy;

	[HideInInspector]
	public Rigidbody hitPart;

	[HideInInspector]
	public bool checkWall;
}
