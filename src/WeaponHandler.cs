/*
 * Switches what the player's hands hold and launches shells. ChangeWeaponMode, reached from
 * BoostersManager.SetBooster, spawns a booster's weapon and held-shell models, takes its shell
 * prefab and maps its type to a WeaponMode; SetDefaultWeapon returns to default_throw. Throw
 * dispatches on the current mode: a default throw spawns a knife and resolves the hit on the
 * target collider in a coroutine, a weapon throw respawns the held booster shell and launches an
 * energy projectile, a calculated throw flies a curved path, and a held shot counts down a
 * one-second delay. canThrow gates every throw.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using HC.Core;
using DG.Tweening;
using System;

public class WeaponHandler : MonoBehaviour
{
	[Header("Components")]
	public Fighter fighter;

    public enum WeaponMode { default_throw, weapon_shot, weapon_throw, calculated_throw, hands_shot, boss_kill_cutscene };

    [Header("Variables")]
    [HideInInspector] public float speedShell;
    [HideInInspector] public float delayThrow;

    [Header("Components")]
    public Animator handAnim;
    public GameObject shellSpawnPoint;
    public Booster bazukaWeapon;
    public GameObject bazukaShellSpawnPoint;
    public Transform weaponsHolder;
    [SerializeField] private RuntimeAnimatorController defaultAnimationsSet;
    [SerializeField] private Animator defaultHands;
    [SerializeField] private Transform shellHolder;

    [Header("Get parameters")]
    [HideInInspector] public WeaponMode currentWeaponMode;
    [HideInInspector] public Transform weaponBulletStart;
    [HideInInspector] public GameObject currentShellBooster;
    /// <summary>
    /// Starts false and becomes true only at the end of ChangeWeaponMode with a non-null booster;
    /// nothing here sets it back to false.
    /// </summary>
    [HideInInspector] public bool canThrow = false;

    [Header("Components")]
    private GameObject shellPrefab;
    private GameObject currentWeapon;
    private GameObject currentBoosterShell;
    private GameObject currentShell;

	[Header("Variables")]
	private bool readyToThrow = false;
	public Action<bool, Collider> onThrow;
	/// <summary>
	/// Seconds left before the next shot; counts down by frame time while the shot is held.
	/// </summary>
	private float shotDelay;

    public void SetKnifePrefab(ISkin skin)
    {
        shellPrefab = skin.GetPrefab();
    }

	public void ChangeWeaponMode(Booster booster, bool takeAnimation)
	{
		// In hands_shot mode the call changes nothing, so the current weapon stays.
		if (currentWeaponMode == WeaponMode.hands_shot)
			return;
        Destroy(currentWeapon);
        Destroy(currentBoosterShell);
        if (booster != null)
        {

            // A preset that the switch below overrides; a boosterType with no case keeps
            // weapon_throw.
            currentWeaponMode = WeaponMode.weapon_throw;
            if (booster.skin != null)
            {
                currentWeapon = Instantiate(booster.skin, weaponsHolder);
                // Updated only when the booster has a skin; otherwise the previous muzzle
                // transform stays.
                weaponBulletStart = currentWeapon.transform;
            }

            if (booster.boosterShellSkin != null)
                currentBoosterShell = Instantiate(booster.boosterShellSkin, shellHolder);

            shellPrefab = booster.shellPrefab;
            // The prefab is checked for particles, then every particle renderer in the spawned
            // copy is moved to the "Weapon" sorting layer.
            if (booster.skin != null && booster.skin.gameObject.GetComponentInChildren<ParticleSystem>() != null)
            {
                ParticleSystem[] particles = currentWeapon.GetComponentsInChildren<ParticleSystem>();
                for (int i = 0; i < particles.Length; i++)
                {
                    particles[i].gameObject.GetComponent<ParticleSystemRenderer>().sortingLayerName = "Weapon";
                }

            }
            // Each case fires its hand trigger only when takeAnimation is set; the held booster
            // shell is shown only for Throw.
            switch (booster.boosterType)
            {
                case Booster.BoosterType.Throw:
                    if(takeAnimation)
						handAnim.SetTrigger("Throw");

                    currentWeaponMode = WeaponMode.weapon_throw;
                    if (currentBoosterShell != null)
                        currentBoosterShell.SetActive(true);
                    break;
                case Booster.BoosterType.Shot:
					if(takeAnimation)
						handAnim.SetTrigger("Shot");

                    currentWeaponMode = WeaponMode.weapon_shot;
                    if (currentBoosterShell != null)
                        currentBoosterShell.SetActive(false);
                    break;
                case Booster.BoosterType.Calculated:
					if(takeAnimation)
						handAnim.SetTrigger("Calculated");

                    currentWeaponMode = WeaponMode.calculated_throw;
                    if (currentBoosterShell != null)
                        currentBoosterShell.SetActive(false);
                    break;
            }

            
        }
        else
        {
            // A null booster falls back to the default weapon and leaves canThrow as it was.
            SetDefaultWeapon(takeAnimation);
            return;
        }

		canThrow = true;
	}

    public void SetDefaultWeapon(bool takeAnimation, bool changeWeaponMode = true)
    {
        if (takeAnimation)
        {
			// The trigger is skipped while the hand animator's object is inactive, but the models
			// below are destroyed either way.
			if(handAnim.gameObject.activeInHierarchy)
            	handAnim.SetTrigger("SetDefault");
        }

        // Passing false keeps the current mode while the weapon models are still removed.
        if(changeWeaponMode)
            currentWeaponMode = WeaponMode.default_throw;

		Destroy(currentWeapon);
        Destroy(currentBoosterShell);
	}

    public void Throw(Vector3 point, bool isHold, Collider targetCollider)
	{
		if (!canThrow)
			return;
        
        switch (currentWeaponMode)
        {
            case WeaponMode.default_throw:

                // Uses the rail car transform when the fighter has one; otherwise it uses the
                // child bone named "ThrowKnifeBone", which must exist under the fighter.
                if (fighter.railCarTransform != null)
                {
                    shellSpawnPoint = fighter.railCarTransform.gameObject;
                }
                else
                    shellSpawnPoint = Extensions.FindChild(fighter.transform, "ThrowKnifeBone").gameObject;

                SpawnKnife();

                StartCoroutine(ThrowCor(point, targetCollider));

                break;
            case WeaponMode.weapon_shot:
                if (isHold)
                {
                    // The first held call arms a one-second delay, and later held calls subtract
                    // frame time, so Throw must run every frame; at 60 fps about 60 held calls
                    // pass before a shot. Releasing resets the state.
                    if (readyToThrow == false)
                    {
                        shotDelay = 1f;
                        readyToThrow = true;
                    }
                    else
                        shotDelay -= Time.deltaTime;

                    Shot(point);
                }
                else
                {
                    readyToThrow = false;
                    shotDelay = 1f;
                }

                break;
            case WeaponMode.weapon_throw:

                // weaponBulletStart must already come from a booster skin, or this dereference
                // fails.
                SpawnBoosterShell(weaponBulletStart.position, weaponBulletStart, weaponBulletStart.rotation);

                StartCoroutine(ThrowBoosterCor(point));

                break;
            case WeaponMode.calculated_throw:
                CalculatedThrow(point, targetCollider);
                break;
        }
    }

    public void Shot(Vector3 shotTargetPoint)
    {
        // Only resets the delay to one second once it has run out.
        if (shotDelay <= 0)
        {
            shotDelay = 1f;
        }
    }

    public IEnumerator ThrowCor(Vector3 positionToWorld, Collider targetCollider)
    {
        // A separate instance from the knife SpawnKnife attaches to the weapon trail; it starts at
        // the spawn point with identity rotation.
        Shell shell = Instantiate(shellPrefab, shellSpawnPoint.transform.position, Quaternion.identity).GetComponent<Shell>();
        shell.gameObject.SetActive(true);
        if (fighter.isStuntBack)
            shell.trail.SetActive(false);

        // With no target collider, or none with a child named "Head", the shell stays where it
        // spawned and no damage is dealt.
        if (targetCollider == null)
            yield break;

        if (!targetCollider.transform.Find("Head"))
            yield break;
        Transform head = targetCollider.transform.Find("Head");
        
        if (head == null)
            yield break;

        if (fighter.autoAim)
        {   
            if (shell.TryGetComponent(out Shell s))
            {
                s.LaunchShell(head.transform.position);
                s.Hit(targetCollider.gameObject);
            }
            // For an Enemy-tagged target, Hit zeroes the velocity LaunchShell just set, so the
            // shell stays at its spawn point, and that position is passed as the hit point one
            // frame later.
            yield return null;
            targetCollider.GetComponent<Enemy>().TakeDamage(true, true, targetCollider, shell.transform.position, shell.transform.position);
            shell.trail.SetActive(false);
            shell.magicFire.gameObject.SetActive(false);

            yield break;
        }

        if (shell.TryGetComponent(out Shell s1))
        {
            s1.LaunchShell(head.transform.position);
            s1.Hit(targetCollider.gameObject);
        }
        yield return null;
        targetCollider.GetComponent<Enemy>().TakeDamage(true, true, targetCollider, shell.transform.position, shell.transform.position);
        shell.trail.SetActive(false);
        shell.magicFire.gameObject.SetActive(false);
    }

    private void CalculatedThrow(Vector3 positionToWorld, Collider targetCollider)
	{
        // Uses shellSpawnPoint as it was last set by a default throw or in the inspector.
        Shell shell = Instantiate(shellPrefab, shellSpawnPoint.transform.position, Quaternion.identity).GetComponent<Shell>();
        shell.gameObject.SetActive(true);

        // The auto-aim target comes from Extensions.FindEnemyRecursive, not from targetCollider.
        Enemy enemy = Extensions.FindEnemyRecursive(transform.parent, 1);

        if (fighter.autoAim && enemy != null)
        {
            if (shell.TryGetComponent(out Shell s))
                shell.CalculatedLaunch(enemy);
            if (shell.TryGetComponent(out Booster_Energy energyBooster))
            {
                Debug.Log("Energieball gefunden");
                Destroy(shell.gameObject);
                // currentBoosterShell must exist here, because its parent is read before
                // SpawnBoosterShell runs its null check.
                SpawnBoosterShell(weaponBulletStart.position, currentBoosterShell.transform.parent, weaponBulletStart.rotation);

                Booster_Energy newEnergyBooster = currentBoosterShell.GetComponentInChildren<Booster_Energy>();
                // The respawned energy ball is marked as owned by the enemy and thrown at that
                // enemy's head.
                newEnergyBooster.boosterOwner = Booster_Energy.BoosterOwner.enemy;
                newEnergyBooster.CalculatedThrow(enemy.head.transform.position);

                return;
            }
            // Other shells stay on their calculated path; the target collider's enemy takes the hit.
            if (targetCollider != null)
                targetCollider.GetComponent<Enemy>().TakeDamage(true, true, targetCollider, shell.transform.position, shell.transform.position);
            return;
        }

        // Without auto aim or a found enemy, the shell hits instantly at the target collider's
        // position; with no target collider it stays where it was spawned.
        if (targetCollider == null)
            return;
        if (shell.TryGetComponent(out Shell s1))
        {
            s1.LaunchShell(targetCollider.transform.position);
            s1.Hit(targetCollider.gameObject);
        }
        // As in ThrowCor, the damage point is the shell's unmoved spawn position; the collider
        // needs an Enemy component.
        targetCollider.GetComponent<Enemy>().TakeDamage(true, true, targetCollider, shell.transform.position, shell.transform.position);
        shell.GetComponent<Shell>().trail.SetActive(false);
        if (shell.GetComponent<Shell>().magicFire != null)
            shell.GetComponent<Shell>().magicFire.gameObject.SetActive(false);
    }

    public IEnumerator ThrowBoosterCor(Vector3 positionToWorld)
    {
        // Spawned as a child of the muzzle and needs a Booster_Energy in its children; LaunchShell
        // unparents it before firing.
        Shell shell = Instantiate(shellPrefab, weaponBulletStart.position, weaponBulletStart.rotation, weaponBulletStart).GetComponent<Shell>();
        shell.gameObject.SetActive(true);
        shell.GetComponentInChildren<Booster_Energy>().boosterOwner = Booster_Energy.BoosterOwner.player;

        if (shell.TryGetComponent(out Shell s))
            s.LaunchShell(positionToWorld);

        // One frame later the held shell model and the projectile's first child are destroyed, the
        // energy booster on the root is enabled, and listeners get true with a null collider.
        yield return null;
        shell.trail.SetActive(false);
        shell.magicFire.gameObject.SetActive(false);
        Destroy(currentBoosterShell);
        Destroy(shell.transform.GetChild(0).gameObject);

        if (shell.TryGetComponent(out Booster_Energy energyBooster))
        {
            energyBooster.EnableBooster();
        }

        onThrow?.Invoke(true, null);
    }

    public void SpawnKnife()
    {
        if (shellSpawnPoint != null)
        {
            if (shellHolder != null)
            {
                // With either shellHolder value, the knife goes to the weapon trail's origin,
                // turned 180 degrees about Y.
                currentShell = Instantiate(shellPrefab, fighter.weaponTrail.transform);
                currentShell.transform.localPosition = new Vector3(0, 0, 0);
                currentShell.transform.localRotation = Quaternion.Euler(0, 180, 0);
            }
            else
            {
                currentShell = Instantiate(shellPrefab, fighter.weaponTrail.transform);
                currentShell.transform.localPosition = new Vector3(0, 0, 0);
                currentShell.transform.localRotation = Quaternion.Euler(0, 180, 0);
            }
        }
    }

    public void SpawnBoosterShell(Vector3 position, Transform parent, Quaternion quaternion)
    {
        if (currentBoosterShell == null)
            return;

        // Deactivated first because Destroy takes effect only at the end of the frame, so the old
        // model vanishes at once.
        currentBoosterShell.SetActive(false);
        Destroy(currentBoosterShell);
        
        // The replacement uses the manager's active booster skin, the one SetBooster enabled.
        currentBoosterShell = Instantiate(BoostersManager.instance.activeBooster.boosterShellSkin, parent);
        currentBoosterShell.transform.position = position;
        currentBoosterShell.transform.rotation = quaternion;
    }
}
