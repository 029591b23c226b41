/*
 * Drives one enemy's ground checks, ragdoll recovery, lunge attack and death, with each hit ending
 * in a one-shot kill. Ground and fall checks cast rays down from the skelet and keep their results
 * in separate RaycastHit fields. Shell hits work out a damage value from the shell owner, worn
 * items and the active ability, and may stun, knock down or kill the enemy. TakeDamage is the
 * single kill path: it sets statusManagement.dead and then calls Dead, which ragdolls the body and
 * ends any attack. The statusManagement flags, attackCoroutine, lerp and the timers are shared by
 * every method, so the order in which they are set matters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

public partial class Enemy : Player, IDamageable
{
	/// <summary>
	/// Gives each enemy a ragdoll speed between 0 and 0.2 and a move speed between 1.45 and 1.5.
	/// The move speed starts below the 2 cap that Attack applies to classic enemies.
	/// </summary>
	public void StartSpeedSettings()
	{
		this.speedRgMove = UnityEngine.Random.Range(0f, 0.2f);
		this.speedEnemyMove = UnityEngine.Random.Range(1.45f, 1.5f);
	}

	/// <summary>
	/// Saves each segment's local rotation in rgRotateValue by index. WakeUp reads rgRotateValue[i]
	/// for rgSegments[i], so this must run before any WakeUp. A second call appends more entries,
	/// but indices 0 to n-1 still hold the first snapshot.
	/// </summary>
	public void StartRgSettings()
	{
		for (int i = 0; i <= this.rgSegments.Length - 1; i++)
		{
			this.rgRotateValue.Add(this.rgSegments[i].transform.localRotation);
		}
	}

	/// <summary>
	/// Sets speed along world Z and zeroes X. The current vertical velocity is kept, so falling and
	/// Gravity still apply.
	/// </summary>
	public void SetMoveSpeed(float value)
	{
		this.rg.velocity = new Vector3(0f, this.rg.velocity.y, value);
	}

	public void SetTarget(GameObject target)
	{
		this.currentTarget = target;
	}

	/// <summary>
	/// WakeUp uses this to put every segment on layer 13 while getting up and on layer 14 once
	/// upright.
	/// </summary>
	public void SetLayerRgSegments(int value)
	{
		for (int i = 0; i <= this.rgSegments.Length - 1; i++)
		{
			this.rgSegments[i].gameObject.layer = value;
		}
	}

	/// <summary>
	/// Casts from 1 unit above the skelet along its local down, up to rayDistateToTerrain, against
	/// layerTerrain. The root moves only when the stored hit has a collider: it is set to 2.4 above
	/// the hit point with X and Z kept. A hit at y = 5 puts the root at y = 7.4.
	/// </summary>
	public void GetGroundPosition()
	{
		Physics.Raycast(this.skelet.transform.position + this.skelet.transform.up * 1f, -this.skelet.transform.up, out this.groundPositionHit, this.rayDistateToTerrain, this.layerTerrain);
		if (this.groundPositionHit.collider != null)
		{
			base.transform.position = new Vector3(base.transform.position.x, this.groundPositionHit.point.y + 2.4f, base.transform.position.z);
		}
	}

	/// <summary>
	/// Returns 0 both when the enemy is not grounded and when there is no target. distanceToPlayer
	/// is updated only when a distance is actually measured.
	/// </summary>
	public float DistanceToPlayer()
	{
		float result;
		if (this.CheckGround() && this.currentTarget != null)
		{
			this.distanceToPlayer = Vector3.Distance(this.currentTarget.transform.position, base.transform.position);
			result = this.distanceToPlayer;
		}
		else
		{
			result = 0f;
		}
		return result;
	}

	/// <summary>
	/// An enemy in deadState always reports not grounded, whatever the ray finds. Each call
	/// refreshes isGround and groundHit, and StopMove reads groundHit.
	/// </summary>
	public bool CheckGround()
	{
		if (!this.statusManagement.deadState && Physics.Raycast(this.skelet.transform.position + this.skelet.transform.up * 1f, -this.skelet.transform.up, out this.groundHit, this.rayDistateToTerrain, this.layerTerrain))
		{
			this.isGround = true;
		}
		else
		{
			this.isGround = false;
		}
		return this.isGround;
	}

	/// <summary>
	/// Has two kill zones. Falling below deadVariableY counts a failed deletion on the stage and
	/// reports the death to analytics, then kills: 11 for classic, 1000 for big. Passing behind
	/// deadVariableZ kills with 11 and records no stat. Both are skipped once deadState is set.
	/// </summary>
	public void CheckToDestroy()
	{
		if (this.skelet.transform.position.y <= this.deadVariableY && !this.statusManagement.deadState)
		{
			// hit is the MovementStages component, so this counts against its current stage.
			this.hit.stage.deletedFails++;
			AppMetr.Instance.EnemyDie(DataManager.CurrentStateLocation, DataManager.CurrentLocation, SceneManager.GetActiveScene().name);
			if (this.enemyType == Enemy.EnemyType.classic)
			{
				this.TakeDamage(11f, true);
			}
			else if (this.enemyType == Enemy.EnemyType.big)
			{
				this.TakeDamage(1000f, true);
			}
		}
		if (base.transform.position.z <= this.deadVariableZ && !this.statusManagement.deadState)
		{
			this.TakeDamage(11f, true);
		}
	}

	/// <summary>
	/// This 0.1-unit probe detects a skelet that is touching terrain. Each time it hits, the skelet
	/// is raised 0.2 in local space.
	/// </summary>
	public void Falling()
	{
		if (Physics.Raycast(this.skelet.transform.position, -this.skelet.transform.up, out this.fallingGroundHit, 0.1f, this.layerTerrain))
		{
			this.skelet.transform.localPosition = new Vector3(this.skelet.transform.localPosition.x, this.skelet.transform.localPosition.y + 0.2f, this.skelet.transform.localPosition.z);
		}
	}

	public void MovementRg()
	{
	}

	/// <summary>
	/// Adds 35 times gravity per second, but only while vertical speed is above -2.5. The check
	/// comes before the add, so speed can overshoot the limit. With the default gravity of -9.81
	/// and a 1/60 s frame, one call adds about -5.7, so a body at rest passes -2.5 in a single
	/// frame.
	/// </summary>
	public void Gravity()
	{
		if (this.rg.velocity.y > -2.5f)
		{
			this.rg.velocity += Physics.gravity * 35f * Time.deltaTime;
		}
	}

	public void LookToTargetRotation(GameObject target)
	{
	}

	/// <summary>
	/// Once dead and settled within 0.03 of the ground point, the root is moved to where it already
	/// is and made kinematic, so physics stops moving it.
	/// </summary>
	public void StopMove()
	{
		// Uses groundHit from the last CheckGround call, so it depends on that having run recently.
		if (this.statusManagement.deadState && Vector3.Distance(this.groundHit.point, this.skelet.transform.position) < 0.03f)
		{
			this.rg.MovePosition(new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z));
			this.rg.isKinematic = true;
		}
	}

	/// <summary>
	/// Does nothing for an enemy already dead. Otherwise it gives 0.1 s of invulnerability through
	/// invulnerableTimer and switches off the procedural ragdoll.
	/// </summary>
	public void ShakeRagdoll(float damage)
	{
		if (this.statusManagement.dead)
		{
			return;
		}
		AudioManager.instance.Play("PigChib", 1f, 1f);
		this.statusManagement.invulnerableTimer = 0.1f;
		this.proceduralRagdoll.enabled = false;
	}

	/// <summary>
	/// Adds up fall time and kills once it reaches 2.3 s without deadState, then resets the timer.
	/// With 0.5 per call, the fifth call reaches 2.5 and kills. wakeUpFast is also set when lerp is
	/// above 30 in ragdoll state; WakeUp only ever sets lerp to 0 or 30.
	/// </summary>
	public void CountTimeFalling(float time)
	{
		this.timerTakeDamage += time;
		if (this.timerTakeDamage >= 2.3f && !this.statusManagement.deadState)
		{
			this.wakeUpFast = true;
			this.TakeDamage(11f, true);
			this.timerTakeDamage = 0f;
		}
		if (this.lerp > 30f && this.statusManagement.ragdollState)
		{
			this.wakeUpFast = true;
		}
	}

	/// <summary>
	/// Zeroes every segment's local rotation before the first yield, so all the work happens in the
	/// frame the coroutine starts.
	/// </summary>
	public IEnumerator BalanceRg()
	{
		for (int i = 0; i <= this.rgSegments.Length - 1; i++)
		{
			this.rgSegments[i].transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
		}
		yield break;
	}

	/// <summary>
	/// Runs the get-up sequence. Segments go on layer 13, the skelet becomes dynamic and turns
	/// toward upright, and the upright test picks between a full reset and staying in ragdoll. Then
	/// come a wait (2 s when stunned, otherwise time), an animator reset to Idle and a weapon pose
	/// reset. WakingUpCoroutine is cleared at the end.
	/// </summary>
	public IEnumerator WakeUp(float time)
	{
		Debug.Log("Wake up");
		this.SetLayerRgSegments(13);
		this.skelet.GetComponent<Rigidbody>().isKinematic = false;
		// Quaternion.Lerp clamps t to the range 0 to 1. With lerp at 0 the rotation does not
		// change, and with lerp at 30 it snaps to identity.
		this.skelet.transform.rotation = Quaternion.Lerp(this.skelet.transform.rotation, Quaternion.identity, this.lerp);
		// Within 1 degree of world up counts as standing. In that case saved poses are restored,
		// ragdollState is cleared and the box collider is turned back on.
		if (Vector3.Angle(Vector3.up, this.skelet.transform.up) <= 1f)
		{
			int i = 0;
			while (i <= this.rgSegments.Length - 1)
			{
				// A t of 30 clamps to 1, so each segment takes its saved rotation exactly.
				this.rgSegments[i].transform.localRotation = Quaternion.Lerp(this.rgSegments[i].transform.localRotation, this.rgRotateValue[i], 30f);
				i++;
			}
			this.lerp = 0f;
			this.isNail = false;
			this.statusManagement.ragdollState = false;
			this.speedRgMove = 4f;
			this.SetLayerRgSegments(14);
			this.skelet.GetComponent<BoxCollider>().enabled = true;
		}
		else
		{
			// The body is still tilted, so lerp 30 makes the next pass snap upright. The speed
			// drops to 0.2 while the body stays in ragdoll.
			this.lerp = 30f;
			this.statusManagement.ragdollState = true;
			this.speedRgMove = 0.2f;
		}
		this.agent.enabled = true;
		this.movement.returnMoving = true;
		yield return new WaitForSeconds(0.01f);
		if (this.statusManagement.stun)
		{
			yield return new WaitForSeconds(2f);
		}
		else
		{
			yield return new WaitForSeconds(time);
		}
		this.statusManagement.stun = false;
		this.proceduralRagdoll.enabled = true;
		this.ragdollMovement.enabled = false;
		yield return new WaitForSeconds(0.01f);
		// Rebind followed by Update(0) puts the animator back in its default pose before Idle
		// starts.
		this.proceduralRagdoll.animator.Rebind();
		this.proceduralRagdoll.animator.Update(0f);
		this.proceduralRagdoll.animator.Play("Idle");
		base.GetComponent<MovementStages>().returnMoving = false;
		this.knockDown = false;
		this.isNail = false;
		this.lerp = 0f;
		yield return new WaitForSeconds(0.01f);
		this.rg.isKinematic = false;
		base.GetComponent<MovementStages>().enabled = true;
		// The weapon's NavMeshAgent is switched off while its local pose is zeroed, then switched
		// back on. Dead repeats the same sequence.
		this.weapon.GetComponent<NavMeshAgent>().enabled = false;
		this.weapon.transform.localPosition = new Vector3(0f, 0f, 0f);
		this.weapon.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
		this.weapon.GetComponent<NavMeshAgent>().enabled = true;
		this.WakingUpCoroutine = null;
		yield break;
	}

	/// <summary>
	/// Refuses an enemy that is dead, in deadState or not taking damage. Any call that gets past
	/// that check is fatal whatever the amount. It adds a kill to both kill stats, reports to
	/// analytics and achievements, sets dead, then calls Dead. It returns true only on that path,
	/// and the knife overload depends on the result.
	/// </summary>
	public bool TakeDamage(float damage, bool oneShot = false)
	{
		if (this.statusManagement.dead || this.statusManagement.deadState || !this.statusManagement.takeDamageState)
		{
			return false;
		}
		PH.VibrateSuccessiveTaps(2);
		ItemStats.ChangeStat(ItemStats.Params.kills, 1f, false, false);
		ItemStats.ChangeStat(ItemStats.Params.killsPerLevel, 1f, false, false);
		AppMetr.Instance.EnemyHit(DataManager.CurrentStateLocation, DataManager.CurrentLocation, SceneManager.GetActiveScene().name);
		this.statusManagement.dead = true;
		Achievements.instance.DoneOnKilledEnemy(1);
		Achievements.instance.DoneOnKilledEnemy(2);
		this.Dead();
		return true;
	}

	/// <summary>
	/// Works only when not already attacking. It sets the NavMesh destination once, to the target's
	/// position at that moment, so currentTarget must be set. Speeds are capped: a classic at 3,
	/// the value set after an attack, drops to 1.6, and a big enemy is held at 0.35. isAttacking is
	/// set before the coroutine starts, so further calls do nothing until StopAttack clears it.
	/// </summary>
	public void Attack()
	{
		if (!this.isAttacking)
		{
			this.agent.SetDestination(this.currentTarget.transform.position);
			if (this.speedEnemyMove >= 2f && this.enemyType == Enemy.EnemyType.classic)
			{
				this.speedEnemyMove = 1.6f;
			}
			if (this.speedEnemyMove >= 0.35f && this.enemyType == Enemy.EnemyType.big)
			{
				this.speedEnemyMove = 0.35f;
			}
			this.isAttacking = true;
			if (this.enemyType == Enemy.EnemyType.classic)
			{
				// Only classic enemies lunge. The pelvis moves 1.9 along its own forward and is
				// raised 0.2 in local space.
				this.pelvis.transform.position = this.pelvis.transform.position + this.pelvis.transform.forward * 1.9f;
				this.pelvis.transform.localPosition = new Vector3(this.pelvis.transform.localPosition.x, this.pelvis.transform.localPosition.y - -0.2f, this.pelvis.transform.localPosition.z);
			}
			this.attackCoroutine = base.StartCoroutine(this.KillPlayer(0.2f));
		}
	}

	/// <summary>
	/// Waits delay, then calls StopAttack and stops if the enemy is in deadState or passive.
	/// Otherwise it enables the CharacterController only for the lunge. While grounded, vertical
	/// speed is zeroed.
	/// </summary>
	private IEnumerator KillPlayer(float delay)
	{
		yield return new WaitForSeconds(delay);
		if (this.statusManagement.deadState)
		{
			this.movement.returnMoving = true;
			this.StopAttack();
			yield break;
		}
		if (this.movement.passive)
		{
			this.movement.returnMoving = true;
			this.StopAttack();
			yield break;
		}
		yield return new WaitForSeconds(0.01f);
		this.movement.returnMoving = true;
		this.movement.characterController.enabled = true;
		AudioManager.instance.Play("DevilAttack", 1f, 1f);
		if (base.GetComponent<CharacterController>().isGrounded)
		{
			this.movement.rg.velocity = new Vector3(this.movement.rg.velocity.x, 0f, this.movement.rg.velocity.z);
		}
		this.timerForEndAttack = 0f;
		// Drives Movement and Rotation each frame for at most 2.5 s. A stun hit sets
		// timerForEndAttack to 3, so the loop stops at its next check.
		while (this.isAttacking && this.timerForEndAttack <= 2.5f)
		{
			this.cancelAttack = true;
			this.timerForEndAttack += Time.deltaTime;
			this.mesh.transform.localRotation = Quaternion.Lerp(this.mesh.transform.localRotation, Quaternion.AngleAxis(0f, Vector3.right), 0.1f);
			this.movement.Movement();
			this.movement.Rotation();
			// Ends early once movement.distance reaches 4.7 and the controller is grounded.
			if (this.movement.distance >= 4.7f && base.GetComponent<CharacterController>().isGrounded)
			{
				break;
			}
			yield return null;
		}
		// A living enemy returns to a speed of 3, which the next Attack caps again. In deadState
		// only cancelAttack is cleared.
		if (!this.statusManagement.deadState)
		{
			this.StopAttack();
			this.statusManagement.attack = false;
			this.speedEnemyMove = 3f;
			this.pelvis.transform.localPosition = new Vector3(this.pelvis.transform.localPosition.x, this.pelvis.transform.localPosition.y, this.pelvis.transform.localPosition.z);
		}
		else
		{
			this.cancelAttack = false;
		}
		// Velocity is zeroed only when grounded, and the CharacterController is switched off again
		// after the lunge.
		if (base.GetComponent<CharacterController>().isGrounded)
		{
			this.movement.rg.velocity = new Vector3(0f, 0f, 0f);
		}
		this.movement.characterController.enabled = false;
		yield break;
	}

	/// <summary>
	/// Stops attackCoroutine if one exists, clears both attack flags and stops every ParticleSystem
	/// under the weapon's parent. It reads this.weapon, so it needs a weapon that has not been
	/// dropped.
	/// </summary>
	private void StopAttack()
	{
		if (this.attackCoroutine != null)
		{
			base.StopCoroutine(this.attackCoroutine);
		}
		this.cancelAttack = false;
		this.isAttacking = false;
		foreach (ParticleSystem particleSystem in this.weapon.transform.parent.GetComponentsInChildren<ParticleSystem>())
		{
			if (particleSystem != null)
			{
				particleSystem.Stop();
			}
		}
	}

	/// <summary>
	/// true makes the body kinematic, so physics no longer moves it.
	/// </summary>
	public void SetRgGravityState(bool state)
	{
		this.rg.isKinematic = state;
	}

	/// <summary>
	/// Runs after TakeDamage has set dead. A big enemy also counts toward the run-level stat. It
	/// starts the camera death effect for this stage, marks the enemy passive and knocked down, and
	/// launches the body forward and down. It then sets ragdoll and stun and ends any attack.
	/// </summary>
	public override void Dead()
	{
		if (this.enemyType == Enemy.EnemyType.big)
		{
			Debug.Log("<color=green>SET RUN ENEMY LEVEL STAT STATE</color>", null);
			ItemStats.ChangeStat(ItemStats.Params.totalRunEnemyLevelStats, 1f, false, false);
		}
		CameraController.Instance.EnemyDieUsingRagdollEffects(base.transform, 2f, this.hit.stage);
		base.GetComponent<MovementStages>().passive = true;
		this.movement.Shield(80f, 0.3f);
		this.knockDown = true;
		// Pushes along forward × 3.5 minus the skelet's up, times 650. When those axes are
		// perpendicular unit vectors, the force is about 3.64 × 650, or roughly 2366.
		this.rg.AddForce((base.transform.forward * 3.5f - this.skelet.transform.up) * 650f);
		if (this.proceduralRagdoll.enabled)
		{
			// A skelet tilted more than 30 degrees loses only its X tilt and keeps Y and Z.
			// Otherwise it is set fully upright; a t of 1 makes the Lerp a direct assignment.
			if (Vector3.Angle(base.transform.up, this.skelet.transform.up) > 30f)
			{
				this.skelet.transform.rotation = Quaternion.Lerp(this.skelet.transform.rotation, Quaternion.Euler(0f, this.skelet.transform.eulerAngles.y, this.skelet.transform.eulerAngles.z), 1f);
			}
			else
			{
				MonoBehaviour.print("Next step");
				this.skelet.transform.rotation = Quaternion.Lerp(this.skelet.transform.rotation, Quaternion.identity, 1f);
			}
		}
		this.statusManagement.takeDamageState = true;
		this.ragdollMovement.enabled = false;
		this.statusManagement.ragdollState = true;
		this.statusManagement.stun = true;
		if (this.attackCoroutine != null)
		{
			this.StopAttack();
		}
		this.timerInstantDid = 0f;
		this.isNail = false;
		this.weapon.GetComponent<NavMeshAgent>().enabled = false;
		this.weapon.transform.localPosition = new Vector3(0f, 0f, 0f);
		this.weapon.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
		this.weapon.GetComponent<NavMeshAgent>().enabled = true;
	}

	/// <summary>
	/// Uses the same guard as TakeDamage. A positive delay is stored in timerInstantDid, and
	/// OnIDIED runs on a new GameObject instead of this enemy. A zero or negative delay kills at
	/// once.
	/// </summary>
	public void InstantDead(float clearDataDelay = 0f)
	{
		if (this.statusManagement.dead || this.statusManagement.deadState || !this.statusManagement.takeDamageState)
		{
			return;
		}
		if (clearDataDelay > 0f)
		{
			this.timerInstantDid = clearDataDelay;
			new GameObject("EnemyOn").AddComponent<CoroutineHelper>().Run(this.OnIDIED());
		}
		else
		{
			this.TakeDamage(20f, true);
		}
	}

	/// <summary>
	/// Ignores duplicates and keeps the order of first addition.
	/// </summary>
	public void AddWaypoint(GameObject waypoint)
	{
		if (!this.waypoints.Contains(waypoint))
		{
			this.waypoints.Add(waypoint);
		}
	}

	/// <summary>
	/// Detaches the weapon into the world and gives it a Rigidbody and a DropableWeapon.
	/// VelocityChange ignores mass, so the push is a direct 220 added along the enemy's forward.
	/// The weapon goes to lastStage if set, else to the current stage, and is registered in that
	/// stage's list. Its box collider shrinks to a third on Y and Z and becomes a trigger. Clearing
	/// weapon ends this enemy's ownership.
	/// </summary>
	public void DropWeapon()
	{
		this.weapon.transform.SetParent(null);
		this.weapon.AddComponent<Rigidbody>();
		AudioManager.instance.Play("SoundKnockOut", 0.2f, 1f);
		this.weapon.AddComponent<DropableWeapon>();
		this.weapon.GetComponent<DropableWeapon>().rg.AddForce(base.transform.forward * 220f, ForceMode.VelocityChange);
		if (base.GetComponent<MovementStages>().lastStage != null)
		{
			this.weapon.GetComponent<DropableWeapon>().stage = base.GetComponent<MovementStages>().lastStage;
		}
		else
		{
			this.weapon.GetComponent<DropableWeapon>().stage = base.GetComponent<MovementStages>().stage;
		}
		this.weapon.GetComponent<DropableWeapon>().stage.dropableWeaponsOnStage.Add(this.weapon.GetComponent<DropableWeapon>());
		this.weapon.GetComponent<BoxCollider>().size = new Vector3(this.weapon.GetComponent<BoxCollider>().size.x, this.weapon.GetComponent<BoxCollider>().size.y / 3f, this.weapon.GetComponent<BoxCollider>().size.z / 3f);
		this.weapon.GetComponent<BoxCollider>().enabled = true;
		this.weapon.GetComponent<BoxCollider>().isTrigger = true;
		this.weapon = null;
	}

	/// <summary>
	/// hitWearable is true when the struck transform has the name of one of wearable slots 6 to 9.
	/// Unless the active ability's name is "100%", DamageSelf is called on every hit, even with a
	/// null shell or a dead enemy.
	/// </summary>
	public void TakeHit(Transform targetHit, Shell shell)
	{
		bool hitWearable = false;
		Debug.LogError(base.name);
		for (int i = 6; i < 10; i++)
		{
			if (targetHit.name == ReferenceManager.wearable.slot[i].name)
			{
				hitWearable = true;
			}
		}
		if (DataManager.abilityList.ReturnAbilityName() != "100%")
		{ 
			AIBehaviour.Instance.DamageSelf(hitWearable);
		}
		// Damage starts from the owner's stats.damage when the owner is named Player, Enemy or
		// Drop, otherwise 0. Each of slots 6 to 9 then adds its Wearable damage. For example, base
		// 10 plus wearables 2 and 3 gives 15; ability 3 doubles it to 30 and a FireShell triples
		// it to 90.
		if (shell != null && !this.statusManagement.dead && !this.statusManagement.deadState && this.statusManagement.takeDamageState && !this.statusManagement.invulnerable)
		{
			float damage = 0f;
			if (shell.shellOwner.name == "Player")
			{
				damage = shell.shellOwner.GetComponent<Player>().stats.damage;
			}
			else if (shell.shellOwner.name == "Enemy" || shell.shellOwner.name == "Drop")
			{
				damage = shell.shellOwner.GetComponent<Enemy>().stats.damage;
			}
			for (int i = 6; i < 10; i++)
			{
				damage += ReferenceManager.wearable.slot[i].GetComponent<Wearable>().damage;
			}
			// Ability 2 doubles only when this enemy is passive. Ability 4 scales by 1 plus a
			// percentage of HP over 100, and ability 3 doubles. 4 and 3 cannot both apply because
			// only one index is active.
			if (DataManager.abilityList.index == 2 && base.GetComponent<MovementStages>().passive)
			{
				DataManager.abilityList.PlayUIAnimationEvent();
				damage *= 2f;
			}
			if (DataManager.abilityList.index == 4)
			{
				damage *= (1f + DataManager.abilityList.PercentOfMaximumHitPoints(this.HP) / 100f);
				Debug.Log(1f + DataManager.abilityList.PercentOfMaximumHitPoints(shell.shellOwner.GetComponent<Player>().HP) / 100f);
				DataManager.abilityList.PlayUIAnimationEvent();
			}
			else if (DataManager.abilityList.index == 3)
			{
				DataManager.abilityList.PlayUIAnimationEvent();
				damage *= 2f;
			}
			// A flashlight shell sets a 4.5 s invulnerability timer and runs the animator at 5.25
			// times speed.
			if (shell.flashLight)
			{
				this.statusManagement.invulnerableTimer = 4.5f;
				this.proceduralRagdoll.animator.speed = 5.25f;
			}
			// A stun from a non-player owner ends the lunge: timer 3 is over the 2.5 limit. Ground
			// is rechecked when the skelet is within 2 of the root, and a skelet that has sunk
			// below the root is moved up to it.
			if (shell.stun && shell.shellOwner.name != "Player")
			{
				this.timerForEndAttack = 3f;
				this.cancelAttack = true;
				this.StopAttack();
				if (Vector3.Distance(this.skelet.transform.position, base.transform.position) <= 2f)
				{
					this.movement.CheckGround();
				}
				if (base.transform.position.y - this.skelet.transform.position.y > 0f)
				{
					this.skelet.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z);
				}
				// An upper kick happens only when not already stunned. The enemy becomes passive
				// with its agent off, passive is scheduled to end after 4.5 s, and the body is
				// launched with 800 upward force.
				if (this.statusManagement.upperKick && !this.statusManagement.stun)
				{
					this.movement.passive = true;
					this.movement.returnMoving = false;
					this.agent.enabled = false;
					this.movement.TimerDisablePassiveState(4.5f, base.transform);
					this.rg.velocity = Vector3.zero;
					this.rg.AddForce(new Vector3(0f, 800f, 0f));
					this.statusManagement.stun = true;
				}
			}
			if (shell.FireShell)
			{
				damage *= 3f;
			}
			// Only a non-passive enemy takes the hit. It resets the fall timer and kills, then
			// disables the shell after 1 and shakes the camera. Vibration runs when the setting is
			// on and the ability's vibration flag is off.
			if (!base.GetComponent<MovementStages>().passive)
			{
				this.timerTakeDamage = 0f;
				this.TakeDamage(damage, false);
				if (!this.statusManagement.dead)
				{
					this.statusManagement.stun = true;
				}
				shell.ShellDisable(1f);
				this.movement.ShakeCamera(0.35f, 0.5f, 0.2f);
				if (DataManager.setting.vibration && !DataManager.abilityList.vibration)
				{
					PH.VibrateNope();
				}
			}
		}
	}

	/// <summary>
	/// Works like TakeHit, except the owner and damage come from the ShellBuster component, which
	/// shellObj must have. An owner named Drop gives 0 base damage here.
	/// </summary>
	public void TakeHitBuster(Transform targetHit, GameObject shellObj, IShell shell)
	{
		bool hitWearable = false;
		Debug.LogError(base.name);
		for (int i = 6; i < 10; i++)
		{
			if (targetHit.name == ReferenceManager.wearable.slot[i].name)
			{
				hitWearable = true;
			}
		}
		if (DataManager.abilityList.ReturnAbilityName() != "100%")
		{ 
			AIBehaviour.Instance.DamageSelf(hitWearable);
		}
		if (!this.statusManagement.dead && !this.statusManagement.deadState && this.statusManagement.takeDamageState && !this.statusManagement.invulnerable)
		{
			ShellBuster buster = shellObj.GetComponent<ShellBuster>();
			float damage = 0f;
			if (buster.shellOwner.name == "Player")
			{
				damage = buster.shellOwner.GetComponent<Player>().stats.damage;
			}
			else if (buster.shellOwner.name == "Enemy")
			{
				damage = buster.shellOwner.GetComponent<Enemy>().stats.damage;
			}
			for (int i = 6; i < 10; i++)
			{
				damage += ReferenceManager.wearable.slot[i].GetComponent<Wearable>().damage;
			}
			if (DataManager.abilityList.index == 2 && base.GetComponent<MovementStages>().passive)
			{
				DataManager.abilityList.PlayUIAnimationEvent();
				damage *= 2f;
			}
			if (DataManager.abilityList.index == 4)
			{
				damage *= (1f + DataManager.abilityList.PercentOfMaximumHitPoints(this.HP) / 100f);
				Debug.Log(1f + DataManager.abilityList.PercentOfMaximumHitPoints(buster.shellOwner.GetComponent<Player>().HP) / 100f);
				DataManager.abilityList.PlayUIAnimationEvent();
			}
			else if (DataManager.abilityList.index == 3)
			{
				DataManager.abilityList.PlayUIAnimationEvent();
				damage *= 2f;
			}
			// Example: multiplierDamage 2 at 25 percent gives 1 + 2 × 0.25, a factor of 1.5. The
			// shell's own multiplier is applied after that.
			damage *= (1f + (float)buster.multiplierDamage * (buster.multiplierDamagePercent / 100f));
			if (shell != null)
			{
				damage *= shell.DamageMultiplier();
			}
			// A stun counts only from an Enemy, Drop or KillerSkull owner. Setting the destination
			// to the enemy's own position also halts the agent.
			if (shell != null && shell.IsStun() && (shell.GetShellOwner() == ShellBusterType.Enemy || shell.GetShellOwner() == ShellBusterType.Drop || shell.GetShellOwner() == ShellBusterType.KillerSkull))
			{
				this.agent.SetDestination(base.transform.position);
				this.timerForEndAttack = 3f;
				this.cancelAttack = true;
				this.StopAttack();
				Debug.Log("Stun hit v5");
				if (Vector3.Distance(this.skelet.transform.position, base.transform.position) <= 2f)
				{
					this.movement.CheckGround();
				}
				if (base.transform.position.y - this.skelet.transform.position.y > 0f)
				{
					this.skelet.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z);
				}
				if (this.statusManagement.upperKick && !this.statusManagement.stun)
				{
					this.movement.passive = true;
					this.movement.returnMoving = false;
					this.agent.enabled = false;
					this.movement.TimerDisablePassiveState(4.5f, base.transform);
					this.rg.velocity = Vector3.zero;
					this.rg.AddForce(new Vector3(0f, 800f, 0f));
					this.statusManagement.stun = true;
				}
			}
			// Knockdown also needs IsKnockDown and either a fish buster while enemyMaterials.dead
			// is null, or a flashlight buster that is not a fish.
			if (shell != null && (shell.GetShellOwner() == ShellBusterType.Enemy || shell.GetShellOwner() == ShellBusterType.Drop || shell.GetShellOwner() == ShellBusterType.KillerSkull) && shell.IsKnockDown() && ((buster.fish && this.enemyMaterials.dead == null) || (!buster.fish && buster.flashLight)))
			{
				this.movement.passive = true;
				this.knockDown = true;
				if (this.proceduralRagdoll.enabled)
				{
					if (Vector3.Angle(base.transform.up, this.skelet.transform.up) > 30f)
					{
						this.skelet.transform.rotation = Quaternion.Lerp(this.skelet.transform.rotation, Quaternion.Euler(0f, this.skelet.transform.eulerAngles.y, this.skelet.transform.eulerAngles.z), 1f);
					}
					else
					{
						this.skelet.transform.rotation = Quaternion.Lerp(this.skelet.transform.rotation, Quaternion.identity, 1f);
					}
				}
				// The push direction depends on the spawned object's name. Any other name leaves
				// it at zero, so only the downward skelet term remains.
				Vector3 knockDirection = Vector3.zero;

				if (shellObj.name == "Fish(Clone)")
				{
					knockDirection = shellObj.transform.forward;
				}
				else if (shellObj.name == "FlashLightCloneNew(Clone)")
				{
					knockDirection = -shellObj.transform.forward - Vector3.up;
				}
				else if (shellObj.name == "KillerSkull(Clone)")
				{
					// Example: a skull 3 units east on flat ground gives toShell (3,0,0), which
					// leads to a direction of (-1,-1,0). With the skelet upright, the force is
					// (-20,-21,0) × 1000.
					Vector3 toShell = shellObj.transform.position - base.transform.position;
					toShell.y = 0f;
					knockDirection = -toShell.normalized - Vector3.up;
				}
				this.rg.AddForce((knockDirection * 20f - this.skelet.transform.up) * 1000f);
				// Turning off takeDamageState makes TakeDamage and InstantDead ignore this enemy.
				// The segment rotations are then reset to identity.
				this.statusManagement.takeDamageState = false;
				this.statusManagement.stun = false;
				this.statusManagement.ragdollState = true;
				this.ragdollMovement.enabled = false;
				if (this.attackCoroutine != null)
				{
					this.StopAttack();
				}
				foreach (Rigidbody rigidbody in this.rgSegments)
				{
					rigidbody.transform.localRotation = Quaternion.Lerp(rigidbody.transform.localRotation, Quaternion.identity, 1f);
				}
			}
		}
	}

	/// <summary>
	/// The type changes the fall-kill damage, the Attack speed cap, the pelvis lunge and the stat
	/// counted in Dead.
	/// </summary>
	public Enemy.EnemyType enemyType = Enemy.EnemyType.classic;

	public SkinnedMeshRenderer mesh;

	public MeshRenderer face;

	public GameObject checkGround;

	/// <summary>
	/// Ragdoll root. Every ground ray starts 1 unit above it along its own up.
	/// </summary>
	public GameObject skelet;

	public Rigidbody pelvis;

	public GameObject weapon;

	public GameObject currentTarget;

	/// <summary>
	/// Index-aligned with rgRotateValue.
	/// </summary>
	public Rigidbody[] rgSegments;

	public Enemy.EnemyMaterials enemyMaterials;

	public Condition condition;

	public ProceduralRagdoll proceduralRagdoll;

	public RagdollMovement ragdollMovement;

	public AI aiScript;

	/// <summary>
	/// Passed to PercentOfMaximumHitPoints when ability 4 is active.
	/// </summary>
	public float HP = 330f;

	public int drag;

	/// <summary>
	/// Random between 0 and 0.2 at start, 4 once upright after WakeUp, 0.2 while still down.
	/// </summary>
	[HideInInspector]
	public float speedRgMove = 1f;

	/// <summary>
	/// Stays at -1 until StartSpeedSettings runs, and is set to 3 after each lunge.
	/// </summary>
	[HideInInspector]
	public float speedEnemyMove = -1f;

	[HideInInspector]
	public bool isGround;

	[HideInInspector]
	public bool knockDown;

	[HideInInspector]
	public bool isAttacking;

	[HideInInspector]
	public bool isNail;

	public List<GameObject> waypoints;

	[HideInInspector]
	public bool failEnemy;

	[HideInInspector]
	public List<Quaternion> rgRotateValue;

	[HideInInspector]
	public float highMainFloor = 727.41f;

	/// <summary>
	/// Fall time in seconds that CountTimeFalling compares to 2.3. Each applied shell hit sets it
	/// back to 0.
	/// </summary>
	[HideInInspector]
	public float timerTakeDamage;

	/// <summary>
	/// Cleared when WakeUp finishes.
	/// </summary>
	private Coroutine WakingUpCoroutine;

	/// <summary>
	/// Set by Attack. StopAttack, Dead and TakeHitBuster check it before stopping the lunge.
	/// </summary>
	public Coroutine attackCoroutine;

	public StatusManagement statusManagement = new StatusManagement();

	public GameObject head;

	public GameObject model;

	public GameObject body;

	public Rigidbody rgForce;

	public Animator animator;

	/// <summary>
	/// The ray starts 1 above the skelet, so ground counts as found up to 2 below it by default.
	/// </summary>
	public float rayDistateToTerrain = 3f;

	public LayerMask layerTerrain;

	/// <summary>
	/// Fall-kill height for the skelet, read by CheckToDestroy.
	/// </summary>
	public float deadVariableY = -10f;

	/// <summary>
	/// Kill line on the root's Z, read by CheckToDestroy.
	/// </summary>
	public float deadVariableZ = -50f;

	public float maxHealth;

	public int givenCoin;

	public float speed = 3.5f;

	public float damage;

	[HideInInspector]
	public bool allowCheckPlayer;

	[HideInInspector]
	public int killCount;

	/// <summary>
	/// Only ever 0 or 30, and used as a clamped Lerp t, so it means "hold" or "snap".
	/// </summary>
	[HideInInspector]
	public float lerp;

	[HideInInspector]
	public bool wakeUpFast;

	/// <summary>
	/// KillPlayer ends its loop at 2.5, and stun hits set this to 3.
	/// </summary>
	[HideInInspector]
	public float timerForEndAttack;

	[HideInInspector]
	public bool cancelAttack;

	[HideInInspector]
	public float timerInstantDid;

	[HideInInspector]
	public float distanceToPlayer;

	/// <summary>
	/// Each check keeps its own hit. StopMove reads this one, which is filled by CheckGround.
	/// </summary>
	private RaycastHit groundHit;

	private RaycastHit fallingGroundHit;

	private RaycastHit groundPositionHit;

	/// <summary>
	/// These properties call GetComponent on every access.
	/// </summary>
	public NavMeshAgent agent => base.GetComponent<NavMeshAgent>();

	public CharacterController charController => base.GetComponent<CharacterController>();

	public MovementStages movement => base.GetComponent<MovementStages>();

	// hit.stage: the stage the enemy was on when hit.
	public MovementStages hit => this.movement;

	/// <summary>
	/// Reads the same dead flag that TakeDamage sets.
	/// </summary>
	public override bool isDead => this.statusManagement.dead;

	/// <summary>
	/// Waits the delay InstantDead stored, then kills with 20.
	/// </summary>
	private IEnumerator OnIDIED()
	{
		yield return new WaitForSeconds(this.timerInstantDid);
		this.TakeDamage(20f, true);
	}

	// A thrown knife hit; the struck part is pushed away from the shell.
	public bool TakeDamage(bool headShot, bool oneShot, Collider part, Vector3 point, Vector3 from)
	{
		// Head shots count 20 and others 11. Only a successful kill pushes the part, along
		// from-to-part at 650 applied at the hit point: with from at the origin and the part at
		// (0,0,2), the force is (0,0,650).
		bool killed = this.TakeDamage(headShot ? 20f : 11f, oneShot);
		Rigidbody rb = part.attachedRigidbody;
		if (killed && rb != null)
		{
			rb.AddForceAtPosition((part.transform.position - from).normalized * 650f, point);
		}
		return killed;
	}

	/// <summary>
	/// Does nothing once dead, and otherwise lowers health. A ForceAttack pushes the part away from
	/// the root plus upward, scaled by damage: a part at (0,0,1) with 10 damage gets an impulse of
	/// (0,10,10). At 0 health or below it kills, with oneShot set for ForceAttack.
	/// </summary>
	public void ReceiveDamage(float damage, DamageType type, Transform part)
	{
		if (this.isDead)
		{
			return;
		}
		this.health -= damage;
		Rigidbody rb = part.GetComponent<Rigidbody>();
		if (type == DamageType.ForceAttack && rb != null)
		{
			rb.AddForce((part.position - base.transform.position + Vector3.up) * damage, ForceMode.Impulse);
		}
		if (this.health <= 0f)
		{
			this.TakeDamage(damage, type == DamageType.ForceAttack);
		}
	}

	/// <summary>
	/// Serializable, so it is edited inline in the inspector. A null dead material is part of the
	/// fish knockdown condition in TakeHitBuster.
	/// </summary>
	[Serializable]
	public class EnemyMaterials
	{
		public Material defaultFace;

		public Material knockFace;

		public Material deadFace;

		public bool onDeadChangeMaterial = true;

		public Material dead;
	}

	/// <summary>
	/// classic and big are the only types the code branches on.
	/// </summary>
	public enum EnemyType
	{
		classic,
		big
	}
}
