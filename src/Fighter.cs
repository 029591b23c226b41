/*
 * Player subclass holding the fighter's weapon handler, current target, rail-car transform and
 * weapon trail, alongside auto-aim, stunt-back and finish flags. Move and FinishCoroutine take a
 * Waypoint and return IEnumerator for Unity's coroutine runner. SetPause overrides Player's
 * version.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public partial class Fighter : Player
{
	public void Update()
	{
	}

	public void InitializeFighter()
	{
	}

	public void RunIdle()
	{
	}

	public override void SetPause(bool state)
	{
	}

	public void SetCameraSettings()
	{
	}

	public void SetShellSettings()
	{
	}

	public IEnumerator FinishCoroutine(Waypoint waypoint)
	{
		return null;
	}

	public void SmoothCameraRotation()
	{
	}

	public IEnumerator Move(Waypoint waypoint)
	{
		return null;
	}

	public void SearchTarget()
	{
	}

	public void SetCameraLookAt(Vector3 direction)
	{
	}

	public void OnFail()
	{
	}

	public void GetKilled()
	{
	}

	private void OnDisable()
	{
	}

	public WeaponHandler weaponHandler;

	public GameObject target;

	public Transform railCarTransform;

	public GameObject weaponTrail;

	public bool autoAim;

	/// <summary>
	/// Hidden in the Inspector but still public, so these flags are set from code at runtime.
	/// </summary>
	[HideInInspector]
	public bool isStuntBack;

	[HideInInspector]
	public bool isFinish;

	private float angleTarget;

	private float searchTargetDelay;

	/// <summary>
	/// Holding the DOTween Tween handle lets the loop be killed or paused later.
	/// </summary>
	private Tween IdleLoop;

	private bool idleCallbackAdded;

	/// <summary>
	/// Stored so the running coroutine can be stopped with StopCoroutine.
	/// </summary>
	private Coroutine moveCoroutine;

	public Fighter()
	{
	}
}
