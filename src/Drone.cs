/*
 * Drone enemy that registers itself with the player's current waypoint, spins its vanes with
 * endless DOTween rotations, and exposes steering and movement helpers that other code calls each
 * frame. Start records the waypoint and adds the drone to its enemiesToDeath, enemies and drones
 * lists, and Update drops it from enemiesToDeath once the player has moved on to another waypoint.
 * Position is changed only through the transform: FixedUpdate cancels any velocity a non-kinematic
 * Rigidbody picks up. When strenght reaches zero, a hit marks the drone dead, calls DestroyTween
 * on every drone of the current waypoint, and reports an ID to ProceduralMapManager chosen by the
 * shooter; Dead separately plays the fall and the effect.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public partial class Drone : MonoBehaviour, IDamageable
{
	public int strenght;
	public float speed;
	public Vector2 sideSpeed;

	public float fallSpeed;
	public float speedRotateVane;
	public AxisRotate axisRotateVane;
	public enum AxisRotate { X, Y, Z}

	public GameObject graphic;
	public GameObject fx;
	public Rigidbody rg;
	public List<MeshRenderer> meshes;
	public List<GameObject> vanes;


	[HideInInspector] public Tween tRotationVanes1;
	[HideInInspector] public Tween tRotationVanes2;

	Transform target;
	float currentSideSpeed;
	bool turned;
	Waypoint currentWaypoint;

	public bool isAttacking;
	public bool isDead;
	public bool isMoving;

	Transform dronePivot;
	float sideDirectionDamp;
	Vector2 previousSideDirection;
	Vector2 targetSideDirection;

	void Start()
	{
		target = PlayerController.instance.transform;
		currentWaypoint = MovementController.instance.currentWaypoint;

		// Random.Range with floats picks in [sideSpeed.x, sideSpeed.y]; with (1, 3) this might
		// give 2.2, and MoveLeft and MoveRight only flip its sign later.
		currentSideSpeed = Random.Range(sideSpeed.x, sideSpeed.y);

		Waypoint waypoint = MovementController.instance.currentWaypoint;
		if (waypoint != null)
		{
			if (waypoint.enemiesToDeath != null) waypoint.enemiesToDeath.Add(this);
			if (waypoint.enemies != null) waypoint.enemies.Add(this.gameObject);
		}
		AddToList();

		foreach (GameObject vane in vanes)
		{
			if (axisRotateVane == AxisRotate.X)
			{
				// FastBeyond360 with a relative 360 makes each loop a full turn, and -1 loops
				// repeat forever; the random start delay of up to 0.5 s keeps the vanes out of
				// step.
				Tween t = vane.transform.DOLocalRotate(new Vector3(360, 0, 0), speedRotateVane, RotateMode.FastBeyond360).SetDelay(Random.Range(0f, 0.5f)).SetEase(Ease.Linear).SetLoops(-1).SetRelative(true);
				// A drone already flagged dead before Start keeps its tweens paused.
				if (isDead) t.Pause();
			}
			else if (axisRotateVane == AxisRotate.Y)
			{
				Tween t = vane.transform.DOLocalRotate(new Vector3(0, 360, 0), speedRotateVane, RotateMode.FastBeyond360).SetDelay(Random.Range(0f, 0.5f)).SetEase(Ease.Linear).SetLoops(-1).SetRelative(true);
				if (isDead) t.Pause();
			}
			else
			{
				Tween t = vane.transform.DOLocalRotate(new Vector3(0, 0, 360), speedRotateVane, RotateMode.FastBeyond360).SetDelay(Random.Range(0f, 0.5f)).SetEase(Ease.Linear).SetLoops(-1).SetRelative(true);
				if (isDead) t.Pause();
			}
		}
	}

	void Update()
	{
		if (currentWaypoint != null && MovementController.instance != null)
		{
			// Runs every frame; List.Remove returns false when the drone is no longer in the list,
			// so repeated calls do no harm.
			if (currentWaypoint.id != MovementController.instance.currentWaypoint.id)
			{
				if (currentWaypoint.enemiesToDeath != null) currentWaypoint.enemiesToDeath.Remove(this);
			}
		}

		if (target == null) return;
	}

	public void FixedUpdate()
	{
		// Zeroing both velocities every physics step stops gravity or collisions from moving the
		// drone.
		if (rg.isKinematic) return;
		rg.velocity = Vector3.zero;
		rg.angularVelocity = Vector3.zero;
	}

	void CreateFlyPivot()
	{
		Vector3 spawnPos = PlayerController.instance.transform.position;
		dronePivot = new GameObject("Drone Pivot").transform;
		dronePivot.SetParent(MovementController.instance.currentWaypoint.transform);
		dronePivot.position = spawnPos;
		// The pivot sits at the player's position under the current waypoint, so moving or
		// rotating it carries the drone along.
		transform.SetParent(dronePivot);
	}

	public void LookAt()
	{
		Vector3 direction = target != null ? DirectionToPlayer() : Vector3.zero;
		// The direction is flattened so the drone only yaws and never pitches toward the player.
		direction.y = 0;

		if (target == null)
		{
			// With no target, the drone's own forward is passed through the waypoint's
			// TransformDirection and flattened.
			direction = MovementController.instance.currentWaypoint.transform.TransformDirection(transform.forward);
			direction.y = 0;
		}

		Quaternion toRotation = Quaternion.LookRotation(direction,
			Vector3.up);
		// A t of 2 * deltaTime closes about 3% of the remaining angle per frame at 60 fps, which
		// gives a smooth turn.
		transform.rotation = Quaternion.Lerp(transform.rotation, toRotation, 2 * Time.deltaTime);
	}

	public void AddToList()
	{
		if (MovementController.instance != null)
			if (MovementController.instance.currentWaypoint.drones != null)
				MovementController.instance.currentWaypoint.drones.Add(this.gameObject);
	}

	public float DistanceToTarget()
	{
		if (target == null) return Vector3.Distance(transform.position, 
			MovementController.instance.currentWaypoint.transform.TransformPoint(transform.position));
		return Vector3.Distance(transform.position, target.transform.position);
	}

	public Vector3 DirectionToTarget()
	{
		// Normalizing before the projection means the result is shorter than 1 whenever the drone
		// is above or below the waypoint.
		return Vector3.ProjectOnPlane((MovementController.instance.currentWaypoint.transform.position - transform.position).normalized,
			MovementController.instance.currentWaypoint.transform.up);
	}

	public Vector3 DirectionToPlayer()
	{
		// The result is not normalized again after projection, so its length is at most 1.
		return Vector3.ProjectOnPlane((target.position - transform.position).normalized, Vector3.up);
	}

	public void RotationVanes()
	{
		foreach (GameObject vane in vanes)
		{
			// Existing vane tweens are killed and the rotation reset before new ones start, so
			// loops do not pile up.
			vane.transform.DOKill();
			vane.transform.localRotation = Quaternion.identity;
		}

		// At 0.1 s per turn the vanes spin 10 turns a second, much faster than the speedRotateVane
		// loops from Start.
		if (axisRotateVane == AxisRotate.X)
			foreach (GameObject vane in vanes)
				vane.transform.DOLocalRotate(new Vector3(360, 0, 0), 0.1f, RotateMode.FastBeyond360).SetLoops(-1).SetRelative(true).SetEase(Ease.Linear);
		else if (axisRotateVane == AxisRotate.Y)
			foreach (GameObject vane in vanes)
				vane.transform.DOLocalRotate(new Vector3(0, 360, 0), 0.1f, RotateMode.FastBeyond360).SetLoops(-1).SetRelative(true).SetEase(Ease.Linear);
		else
			foreach (GameObject vane in vanes)
				vane.transform.DOLocalRotate(new Vector3(0, 0, 360), 0.1f, RotateMode.FastBeyond360).SetLoops(-1).SetRelative(true).SetEase(Ease.Linear);
	}

	public void Movement()
	{
		// The step is the random side speed in sideDirectionDamp scaled once by deltaTime.
		transform.position = transform.position + sideDirectionDamp * speed * Time.deltaTime * graphic.transform.right;
		// The new sideDirectionDamp affects only the next call; it starts at 0, so the first call
		// does not move the drone.
		GetRandomSideDirection();
		isMoving = true;
	}

	public void GetRandomSideDirection()
	{
		// Random.insideUnitCircle gives a point with length at most 1, and the lerp moves 4 *
		// deltaTime of the way toward it from previousSideDirection.
		targetSideDirection = Vector2.Lerp(previousSideDirection, Random.insideUnitCircle, 4 * Time.deltaTime);
		sideDirectionDamp = Random.Range(sideSpeed.x, sideSpeed.y);
	}

	public void StartShoot()
	{
		isAttacking = true;
		// isAttacking resets to false after 5 seconds, whatever happens in between.
		DOVirtual.DelayedCall(5, () => { isAttacking = false; });
	}

	public void Move(bool enable)
	{
		isAttacking = enable;
	}

	public void MoveLeft()
	{
		// Forces the side speed to be negative, so the move is along -transform.right.
		currentSideSpeed = currentSideSpeed > 0 ? -currentSideSpeed : currentSideSpeed;
		// Vector3.Lerp clamps t; at 60 fps t is 0.25, so with speed 10 and side speed 2 the full
		// step of 0.333 becomes about 0.083 units per frame.
		transform.position = Vector3.Lerp(transform.position, transform.position + speed * Time.deltaTime * currentSideSpeed * transform.right, 15 * Time.deltaTime);
	}

	public void MoveRight()
	{
		currentSideSpeed = currentSideSpeed < 0 ? -currentSideSpeed : currentSideSpeed;
		transform.position = Vector3.Lerp(transform.position, transform.position + speed * Time.deltaTime * currentSideSpeed * transform.right, 15 * Time.deltaTime);
	}

	public void RandomMove()
	{
		int value = Random.Range(0, 100);
		// Random.Range(0, 100) gives 0 to 99, so values 0 to 49 turn left and 50 to 99 turn right,
		// an even split.
		turned = value >= 50 ? false : true;

		if (turned)
			MoveLeft();
		else
			MoveRight();
	}

	public void Attack()
	{
		// Only schedules the reset of isAttacking after 5 seconds; it does not set the flag.
		DOVirtual.DelayedCall(5, () => { isAttacking = false; });
	}

	public void Dead()
	{
		isDead = true;
		// Removing the drone here keeps it out of the waypoint's enemiesToDeath list.
		if (currentWaypoint != null && currentWaypoint.enemiesToDeath != null) currentWaypoint.enemiesToDeath.Remove(this);
		tRotationVanes1?.Kill();
		tRotationVanes2?.Kill();
		// Relative movement drops the drone 30 units below where it is over 4 seconds, slowly at
		// first with InSine.
		transform.DOMoveY(-30, 4).SetEase(Ease.InSine).SetRelative(true);
		// After 1 second the effect is spawned at the graphic and parented to the drone so it
		// falls with it; the graphic is destroyed on the same tick once the callback has run.
		DOVirtual.DelayedCall(1, () => { GameObject go = Instantiate(fx, graphic.transform.position, Quaternion.identity); go.transform.SetParent(transform); }).OnComplete(() => { Destroy(graphic); });
	}

	public void TakeHit(Transform targetHit, Shell shell)
	{
		// The isDead guard keeps a drone from being counted twice once it has been killed.
		if (isDead) return;
		// Each hit removes exactly one point whatever the shell, so strenght is the number of hits
		// the drone can take.
		strenght -= 1;
		if (strenght <= 0)
		{
			strenght = 0;
			isDead = true;
			// The drones list holds GameObjects, so the component is looked up on the object first
			// and then on its children.
			for (int i = 0; i < MovementController.instance.currentWaypoint.drones.Count; i++)
			{
				Drone drone = MovementController.instance.currentWaypoint.drones[i].GetComponent<Drone>();
				if (drone == null)
					drone = MovementController.instance.currentWaypoint.drones[i].GetComponentInChildren<Drone>();
				if (drone != null)
					drone.DestroyTween();
			}

			// Matching on the runtime type of the shooter: Foo_Car reports 11, Foo_Plane 12 and
			// Foo_Boat 13, and any other type reports nothing.
			switch (shell._player)
			{
				case Foo_Car _:
					ProceduralMapManager.instance.EnemyDestroyedID(11);
					break;
				case Foo_Plane _:
					ProceduralMapManager.instance.EnemyDestroyedID(12);
					break;
				case Foo_Boat _:
					ProceduralMapManager.instance.EnemyDestroyedID(13);
					break;

			}
		}
	}

	public void TakeHitBuster(Transform targetHit, GameObject shellObj, IShell shell)
	{
		if (isDead) return;
		strenght -= 1;
		if (strenght <= 0)
		{
			strenght = 0;
			isDead = true;
			for (int i = 0; i < MovementController.instance.currentWaypoint.drones.Count; i++)
			{
				Drone drone = MovementController.instance.currentWaypoint.drones[i].GetComponent<Drone>();
				if (drone == null)
					drone = MovementController.instance.currentWaypoint.drones[i].GetComponentInChildren<Drone>();
				if (drone != null)
					drone.DestroyTween();
			}

            // The same IDs as in TakeHit, keyed by PlayerDamageID: 0 gives 11, 1 gives 12, 2 gives
            // 13, and other values report nothing.
            switch (shell.PlayerDamageID)
            {
                case 0:
                    ProceduralMapManager.instance.EnemyDestroyedID(11);
                    break;
                case 1:
                    ProceduralMapManager.instance.EnemyDestroyedID(12);
                    break;
                case 2:
                    ProceduralMapManager.instance.EnemyDestroyedID(13);
                    break;
            }
        }
	}

}
