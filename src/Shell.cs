/*
 * Drives one thrown projectile, either in a straight physics flight set by LaunchShell or along a
 * scripted curve set by CalculatedLaunch that tweens its position toward an enemy's head. Until
 * Hit sets isCollision, FixedUpdate turns the rigidbody to face its velocity. Hit, or Pierce, then
 * parents the shell to what it struck and makes the rigidbody kinematic. Damage settings reach
 * other code through the IShell accessors. EnableAutoDestroy or ShellDisable removes the object,
 * and OnDestroy kills the tweens it started.
 */
using UnityEngine;
using DG.Tweening;
using System;

public class Shell : MonoBehaviour, IShell
{
	[Header("Components")]
	public GameObject trail;
	public ParticleSystem magicFire;
	public GameObject model;
	public Transform rotateAxis;
    public Rigidbody rg;

	[Header("Get parameters")]
	[HideInInspector] public bool isCollision = false;
	/// <summary>
	/// Holds the last nonzero velocity seen in FixedUpdate, unnormalized, so its length is the
	/// speed.
	/// </summary>
	[HideInInspector] public Vector3 knifeDirection;

	[Header("Setup parameters")]
    public bool autoAim;
    private bool nailToWalls;

	[Header("Tweens")]
	private Tween calculatedPathTween;
    private Tween deathTween;

	[Header("Enemy")]
	[HideInInspector] public Enemy enemy;
	[HideInInspector] public Rigidbody hitPart;
	[HideInInspector] public bool checkWall;

	[Header("Owner")]
	public GameObject shellOwner;
	public Player _player;
	public ShellBusterType ownerType;
	public Aid aid = new Aid();
	public bool flashLight;
	public bool stun;
	public bool knockDown;
	public bool FireShell;
	public float damageMultiplier = 1f;

	[Serializable]
	public class Aid
	{
		public int damageTank;
	}

	/// <summary>
	/// Reads _player directly, so that field must be assigned before any damage code asks for the
	/// id.
	/// </summary>
	public int PlayerDamageID => _player.playerDamageID;

	public float DamageMultiplier() => damageMultiplier;

	public bool IsStun() => stun;

	public ShellBusterType GetShellOwner() => ownerType;

	public bool IsKnockDown() => knockDown;

	// Takes the shell out of play: hidden now, removed after the delay.
	public void ShellDisable(float delay)
	{
		model.SetActive(false);
		trail.SetActive(false);
		// The delay is in seconds; the destroy triggers OnDestroy, which stops the shell's tweens.
		Destroy(gameObject, delay);
	}

	public void FixedUpdate()
	{
		// A zero velocity would give LookRotation a zero vector, and after impact the stuck
		// orientation must stay, so both cases return early.
		if (rg.velocity == Vector3.zero || isCollision)
			return;
		Vector3 direction = rg.velocity;
		knifeDirection = direction;

		// A lerp with t equal to the fixed step gives position plus velocity times step, the next
		// point along the flight: velocity (0,0,20) at 0.02 s gives a point 0.4 ahead.
		Vector3 point = Vector3.Lerp(transform.position, transform.position + direction, Time.fixedDeltaTime);
		if(point != transform.position)
		{
            rg.MoveRotation(Quaternion.LookRotation(point - transform.position));
        }
	}

    /// <summary>
    /// Sticks the shell into target the way Hit handles a wall, but leaves isCollision, the trail
    /// and the death tween as they are.
    /// </summary>
    public void Pierce(Transform target)
    {
        transform.parent = target;
        rg.velocity = Vector3.zero;
        rg.isKinematic = true;
    }

    public void LaunchShell(Vector3 positionToWorld)
	{
		model.SetActive(true);
		trail.SetActive(true);

        //throw
        transform.parent = null;
        rg.constraints = RigidbodyConstraints.None;
        // Fires toward the point at the fixed fly speed; if the point equals the current position,
        // the normalized vector is zero and the shell does not move.
        rg.velocity = ((positionToWorld) - transform.position).normalized * FighterUtils.FRONT_SHELL_FLY_SPEED;
        Debug.LogError(positionToWorld);
    }

    
    public void CalculatedLaunch(Enemy targetEnemy)
	{
        // The fly-speed constant is reused here as a duration in seconds for the path, shake and
        // fire timing.
        float time = FighterUtils.FRONT_SHELL_FLY_SPEED;
        
        Vector3 startPosition = transform.position;
        float pathLerpValue = 0;
        Vector3 middlePoint;
        float randomPathAngle = UnityEngine.Random.Range(FighterUtils.SHOT_PARABOLA_PATH_START_ANGLE, FighterUtils.SHOT_PARABOLA_PATH_END_ANGLE);
        model.SetActive(true);
        trail.SetActive(true);
        transform.parent = null;
        rg.constraints = RigidbodyConstraints.None;

        // A target nearer than the threshold uses the head itself as the middle point, so the
        // curve collapses into a straight line.
        if (Vector3.Distance(targetEnemy.head.transform.position, transform.position) < FighterUtils.FRONT_SHOT_PATH_DIST_BEHAVIOR)
            middlePoint = targetEnemy.head.transform.position;
        else
            middlePoint = PhysicsUtilities.ParabolicPathMiddlePoint(startPosition, targetEnemy.head.transform.position, FighterUtils.SHOT_PARABOLA_PATH_HEIGHT, randomPathAngle);

        rg.velocity = Vector3.zero;
        // The nested lerps form a quadratic Bézier; at 0.5 the point is a quarter start, half
        // middle and a quarter head. The head is read again on every update, so the path follows a
        // moving target.
        calculatedPathTween = DOTween.To(() => pathLerpValue, x => pathLerpValue = x, 1f, time - 0.1f).SetEase(Ease.Linear).OnUpdate(() =>
        {
            transform.position = Vector3.Lerp(Vector3.Lerp(startPosition, middlePoint, pathLerpValue), Vector3.Lerp(middlePoint, targetEnemy.head.transform.position, pathLerpValue), pathLerpValue);
        });

        transform.DOShakeRotation(time - 0.1f, Vector3.right * 100).SetEase(Ease.Linear);
        // Invoke takes the method name as a string, and its delay matches the path tween, so the
        // flames start when the flight ends.
        Invoke("EnableMagicFire", time - 0.1f);

        //throw
        rg.velocity = (targetEnemy.head.transform.position - transform.position).normalized * FighterUtils.FRONT_SHELL_FLY_SPEED;
    }

	public void EnableMagicFire()
	{
        magicFire.gameObject.SetActive(true);
        magicFire.Play(true);
        // Tilts the rotate axis to 90 degrees on X over a quarter second while the fire plays.
        rotateAxis.DORotateQuaternion(Quaternion.Euler(90, 0, 0), 0.25f);
	}

    /// <summary>
    /// Only "Wall" and "Enemy" tags stop the shell; any other target just loses trail and fire and
    /// is marked as collided. An Enemy-tagged target needs an Enemy component on itself or a
    /// parent.
    /// </summary>
    public void Hit(GameObject target)
    {
        trail.SetActive(false);
        magicFire.gameObject.SetActive(false);
        isCollision = true;
        if (deathTween != null)
        {
            // Killed without completing, so its destroy callback does not run and a shell stuck in
            // a target stays until it is removed some other way.
            deathTween.Kill();
        }

        if (target.tag == "Wall")
		{
            transform.parent = target.transform;
            rg.velocity = Vector3.zero;
            rg.isKinematic = true;
        }

        if (target.tag == "Enemy")
        {
            enemy = target.transform.GetComponentInParent<Enemy>();

            model.SetActive(false);
            transform.parent = enemy.model.transform;
            rg.velocity = Vector3.zero;
            rg.isKinematic = true;
        }
    }
	

    public void OnCollisionEnter(Collision collision)
    {
        if (isCollision == false)
            return;
    }

    public void EnableAutoDestroy()
    {
        // After 10 seconds the object is destroyed and the reference is cleared, so OnDestroy
        // finds no tween to complete.
        deathTween = DOVirtual.DelayedCall(10f, () =>
        {
            Destroy(gameObject);
            deathTween = null;
        });
    }

    public void RotateKnife()
    {
        // Turns to a fixed world rotation over 0.3 seconds.
        transform.DORotate(new Vector3(62.55f, 1f, 177f), 0.3f);
    }

	public bool DetectedHitWall()
	{
		// The ray has no length limit and only its first hit counts; checkWall stays true once
		// set, since this class never clears it.
		if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out RaycastHit hit))
		{
			if (hit.transform.tag == "Wall")
            {
                checkWall = true;
                return true;
			}
		}
        return false;
    }

	private void CheckCollisionWall()
	{
		RaycastHit hit;
		Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.forward) * 100, Color.yellow);
		if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit))
		{
			if (hit.transform.tag == "Wall")
            {
                Debug.Log("Hit wall");
                checkWall = true;
			}
		}
	}

    public void OnDestroy()
    {
        // The path tween is killed whether or not a death tween exists; Kill(true) completes the
        // death tween, which runs its callback.
        calculatedPathTween.Kill();
        // Completing the death tween runs its callback, which destroys the object already being
        // destroyed and clears the reference.
        if (deathTween != null)
        {
            deathTween.Kill(true);
        }
    }
}
