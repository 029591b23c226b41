/*
 * Moves an enemy flat toward its current target with a CharacterController, turns it to face the
 * target, and records the Stage trigger it last entered. Movement and Rotation scale by
 * Time.deltaTime, so they expect a per-frame caller. A coroutine clears passive after a delay and
 * re-enables the owner's NavMeshAgent.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.AI;

// Moves an enemy across the stages toward its target.
public class MovementStages : MonoBehaviour
{
	public bool returnMoving;
	public bool passive;
	public CharacterController characterController;
	public Rigidbody rg;
	public float distance;
	public bool isGrounded;
	public Stage stage;
	public Stage lastStage;

	private Enemy enemy => GetComponent<Enemy>();

	private Vector3 ToTarget()
	{
		Vector3 d = enemy.currentTarget.transform.position - transform.position;
		// Zeroing y keeps movement and facing horizontal when the target stands higher or lower.
		d.y = 0f;
		return d;
	}

	public void Movement()
	{
		Vector3 d = ToTarget();
		distance = d.magnitude;
		characterController.Move(d.normalized * enemy.speedEnemyMove * Time.deltaTime);
	}

	public void Rotation()
	{
		Vector3 d = ToTarget();
		// This is skipped at zero offset, where LookRotation has no direction.
		if (d != Vector3.zero) transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(d), 10f * Time.deltaTime);
	}

	// Keeps the enemy invulnerable for the given time.
	public void Shield(float force, float time)
	{
		// The timer setter keeps the later end time, so a shorter time never cuts existing
		// invulnerability.
		enemy.statusManagement.invulnerableTimer = time;
	}

	public bool CheckGround()
	{
		// The ray starts one unit above the pivot and reaches 1.5 units, so ground up to 0.5 below
		// the pivot counts.
		isGrounded = Physics.Raycast(transform.position + Vector3.up, Vector3.down, 1.5f);
		return isGrounded;
	}

	public void TimerDisablePassiveState(float time, Transform owner)
	{
		StartCoroutine(DisablePassive(time, owner));
	}

	private IEnumerator DisablePassive(float time, Transform owner)
	{
		yield return new WaitForSeconds(time);
		passive = false;
		returnMoving = true;
		owner.GetComponent<NavMeshAgent>().enabled = true;
	}

	public void ShakeCamera(float duration, float strength, float delay)
	{
		Camera.main.transform.DOShakePosition(duration, strength).SetDelay(delay);
	}

	private void OnTriggerEnter(Collider other)
	{
		Stage s = other.GetComponentInParent<Stage>();
		// Re-entering the current stage leaves lastStage unchanged.
		if (s != null && s != stage)
		{
			lastStage = stage;
			stage = s;
		}
	}
}
