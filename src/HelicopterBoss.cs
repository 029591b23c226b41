/*
 * Helicopter boss whose motion is made of DOTween tweens: a yoyo hover, moves to points, a tilt on
 * its last move, and vane spins. A rotor-speed value is tweened through GetRotorSpeed and
 * onValueChange, which also set the AudioSource pitch, so the sound rises and falls with each
 * manoeuvre. LaunchDrone is a coroutine that spins the rotor, then spawns each drone prefab of a
 * BossPoints at rotating spawn points. Hits take difficulty-scaled damage from HP, and reaching
 * zero stops the tweens and reports the defeat to TimeTrialsGameManager.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class HelicopterBoss : Player, IDamageable
{
	public static HelicopterBoss instance;

	public MeshRenderer mesh;
	public GameObject graphic;
	public List<GameObject> vanes;
	public int HP;

	public GameObject dronePrefab;
	public ParticleSystem launchDroneFX;

	public List<Transform> droneSpawnPoint;
	public List<Transform> droneShootPoint;

	public float moveSpeed;
	public List<Transform> movePoints;
	public List<Transform> movePointsCutscene;

	[HideInInspector] public bool shooting;
	[HideInInspector] public bool moving;
	[HideInInspector] public Tween tHovering;
	[HideInInspector] public Tween tRotationVanes;
	[HideInInspector] public Tween tMoveToPoint;
	[HideInInspector] public Tween tLastMoveRight;
	[HideInInspector] public Tween tLastMoveLeft;
	[HideInInspector] public BossPoints currentDronesWaypoint;
	[HideInInspector] public Waypoint currentTriggerWaypoint;
	[HideInInspector] public bool started;
	bool triggered;
	bool lastPoint;
	int numMovePoint;

	private int turnValue;
	public bool changeSpawnPoint;

	[HideInInspector] public float rotorSpeed = 8f;

	// Rotor speed tweened by the moves below; 8 is hovering, and the rotor sound follows it.
	float GetRotorSpeed() => rotorSpeed;

	void onValueChange(float value)
	{
		rotorSpeed = value;
		AudioSource rotorSound = GetComponent<AudioSource>();
		// Pitch is value / 8, so the hover value of 8 plays at pitch 1, 10 at 1.25 and 2 at 0.25.
		if (rotorSound != null) rotorSound.pitch = value / 8f;
	}

	public void LastMove()
	{
		tLastMoveRight?.Kill();
		// Needs at least three movePoints: it snaps to index 1, moves linearly to index 2 over 2
		// s, rolls to 15 degrees from 1 s to 2 s, then rolls back level from 2 s to 4 s.
		transform.position = movePoints[1].position;
		transform.DOMove(movePoints[2].position, 2).SetEase(Ease.Linear);
		tLastMoveRight = transform.DOLocalRotate(new Vector3(0, 0, 15), 1).SetDelay(1);
		tLastMoveLeft = transform.DOLocalRotate(new Vector3(0, 0, 0), 2).SetDelay(2);
	}

	public void Hovering()
	{
		// The move is relative, so killing the old hover first stops offsets from stacking; the
		// boss bobs between its start height and 4 units lower every 1.5 s.
		if (tHovering != null) tHovering.Kill();
		tHovering = transform.DOMove(new Vector3(0, -4f, 0), 1.5f).SetEase(Ease.InOutFlash).SetLoops(-1, LoopType.Yoyo).SetRelative(true);
	}

	public void RotationVanes()
	{
		tRotationVanes?.Kill();
		tMoveToPoint?.Kill();
		tLastMoveRight?.Kill();
		tLastMoveLeft?.Kill();
		// Timeline: the rotor value drops to 2 over the first 2.5 s, and the second tween, delayed
		// by that same duration, brings it back to 8 by 5 s.
		Tween spinUp = tRotationVanes = DOTween.To(GetRotorSpeed, onValueChange, 2, 2.5f).SetEase(Ease.InFlash);
		foreach (GameObject vane in vanes)
		{
			vane.transform.DOKill();
			vane.transform.DOLocalRotate(new Vector3(0, 360, 0), 0.1f, RotateMode.FastBeyond360).SetLoops(-1).SetRelative(true).SetEase(Ease.Linear);
		}
		DOTween.To(GetRotorSpeed, onValueChange, 8, spinUp.Duration()).SetDelay(spinUp.Duration()).SetEase(Ease.OutFlash).OnComplete(() =>
		{
			AudioManager.instance.PlaySound(SoundType.Heli_StopFlying);
			// On completion the body shakes on its roll axis for 2 s and the vanes ease to a stop
			// at zero rotation.
			graphic.transform.DOShakeRotation(2, new Vector3(0, 0, 5), 25, 90, true);
			foreach (GameObject vane in vanes)
			{
				vane.transform.DOKill();
				vane.transform.DOLocalRotate(Vector3.zero, 2);
			}
		});
	}

	public void MoveToPoint(Vector3 point)
	{
		tMoveToPoint?.Kill();
		// The rotor value rises toward 10 for flight; the vanes are reset but not killed here.
		tMoveToPoint = DOTween.To(GetRotorSpeed, onValueChange, 10, 2.5f).SetEase(Ease.InFlash);
		foreach (GameObject vane in vanes)
			vane.transform.localRotation = Quaternion.identity;
		transform.DOLookAt(point, 1.2f);
		transform.DOMove(point, 4).SetEase(Ease.Linear).OnComplete(() =>
		{
			AudioManager.instance.PlaySound(SoundType.Heli_StopFlying);
			// On arrival after 4 s the rotor value eases back to 8 and the vanes are restarted
			// with a fresh endless spin.
			tMoveToPoint = DOTween.To(GetRotorSpeed, onValueChange, 8, 2.5f).SetEase(Ease.OutFlash);
			foreach (GameObject vane in vanes)
			{
				vane.transform.DOKill();
				vane.transform.DOLocalRotate(new Vector3(0, 360, 0), 0.1f, RotateMode.FastBeyond360).SetLoops(-1).SetRelative(true).SetEase(Ease.Linear);
			}
		});
	}

	public IEnumerator LaunchDrone(BossPoints waypoint)
	{
		RotationVanes();
		if (launchDroneFX != null) { launchDroneFX.gameObject.SetActive(true); }
		yield return new WaitForSeconds(1.5f);
		// The effect is already on, and the rotor sequence already started, before this check.
		if (waypoint == null) yield break;
		for (int i = 0; i < waypoint.drones.Count; i++)
		{
			if (changeSpawnPoint)
			{
				// The random index is pushed one step along the cycle 0→1→2→3→0, and any value
				// above 3 maps to 0; when changeSpawnPoint is false, turnValue carries over from
				// the last launch.
				turnValue = Random.Range(0, droneSpawnPoint.Count);
				turnValue = turnValue == 0 ? 1 : turnValue == 1 ? 2 : turnValue == 2 ? 3 : turnValue == 3 ? 0 : 0;
			}
			// The int overload of Random.Range excludes its maximum, so each axis offset is -1 or
			// 0.
			Vector3 spawnPoint = droneSpawnPoint[turnValue].position + new Vector3(Random.Range(-1, 1), Random.Range(-1, 1), Random.Range(-1, 1));
			GameObject go = Instantiate(waypoint.drones[i], spawnPoint, droneSpawnPoint[0].rotation);
			go.transform.SetParent(waypoint.transform);
			Drone drone = go.GetComponent<Drone>();
			if (drone == null) drone = go.GetComponentInChildren<Drone>();
			yield return new WaitForSeconds(0.1f);
			// After 0.1 s the drone is snapped to the exact spawn point; each drone takes 0.4 s in
			// all, so five drones take 2 s after the first 1.5 s wait.
			drone.transform.position = droneSpawnPoint[turnValue].position;
			yield return new WaitForSeconds(0.3f);
			turnValue = turnValue == 0 ? 1 : turnValue == 1 ? 2 : turnValue == 2 ? 3 : turnValue == 3 ? 0 : 0;
			AudioManager.instance.PlaySound(SoundType.Foo_Drone1FX);
		}
		if (launchDroneFX != null) { launchDroneFX.GetComponent<ParticlesDespawner>().Despawn(); }
	}

	public void Death()
	{
		tMoveToPoint?.Kill();
		tHovering?.Kill();
		tRotationVanes?.Kill();
	}

	public void TakeHit(Transform targetHit, Shell shell)
	{
		// Damage comes from the difficulty table entry for the shooter's damage ID and is rounded,
		// so 2.6 removes 3 HP.
		HP -= Mathf.RoundToInt(GameManager.Instance.DifficultyValue.ListHelicopterDamage[shell._player.playerDamageID].damage);

		if (HP <= 0)
		{
			// With oneChance set, the method returns before HP is clamped and Death is called, so
			// HP stays at or below zero and every later hit takes this same path.
			if (PlayerCharacteristics.instance != null)
				if (PlayerCharacteristics.instance.oneChance)
					return;
			HP = 0;
			Death();
			TimeTrialsGameManager.instance.BossDefeated();
		}
	}

	public void TakeHitBuster(Transform targetHit, GameObject shellObj, IShell shell)
	{
		// Same rule as TakeHit, but the damage ID is read from the IShell.
		HP -= Mathf.RoundToInt(GameManager.Instance.DifficultyValue.ListHelicopterDamage[shell.PlayerDamageID].damage);

		if (HP <= 0)
		{
			if (PlayerCharacteristics.instance != null)
				if (PlayerCharacteristics.instance.oneChance)
					return;
			HP = 0;
			Death();
			TimeTrialsGameManager.instance.BossDefeated();
		}
	}
}
