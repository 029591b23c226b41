/*
 * Moves a rigidbody toward a runner on each physics step, registers itself in the enemy table at
 * start, and tracks death through a state machine. Awake fills defaults and sets health to
 * healthMax. For any instance other than the GameManager's player, Awake also adds its lever
 * values to that player's power. GetHit passes damage to the state machine and calls Death once
 * health is at or below zero. Death sets dead and the Die state, and either one halts the movement
 * in FixedUpdate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Player : MonoBehaviour
{
	public Rigidbody rg;

	[HideInInspector]
	public bool Cutscene;

	[HideInInspector]
	public bool dead;

	[HideInInspector]
	public bool feverMode;

	[HideInInspector]
	public string nickname;

	[HideInInspector]
	public Vector3 moveDirection;

	[HideInInspector]
	public float currentSpeed;

	[HideInInspector]
	public float feverModeTime;

	public LeversInfo testInit;
	public int team;
	public Runner runner;
	public Rigidbody rgb;
	public GameObject icon;
	public int power;
	public float health;
	public float HP;
	public float healthMax;
	public WeaponGolemInfo weaponGolem;
	public float damageCurrent;
	public float factorPower = 1f;
	public float timeReloadRemain;
	public EnemyManager enemies;
	public PlayerEffects effect;
	public AIStateMachine SM = new AIStateMachine();
	public float startingTime;
	public AI AI;
	public EntityStats stats = new EntityStats();
	public int playerDamageID;
	public bool playerIsReady;
	public PlayerController controller;
	public GameObject raycastObject;
	public Animator anim;
	public Drone drone;
	public List<GameObject> enemyInBattle = new List<GameObject>();
	public List<Waypoint> route = new List<Waypoint>();

	public virtual bool isDead => dead;

	protected virtual void Awake()
	{
		// rgb is looked up only when left unassigned in the Inspector. The separate rg field is
		// not set here.
		if (rgb == null) rgb = GetComponent<Rigidbody>();
		testInit = testInit ?? new LeversInfo();
		// A healthMax of zero leaves health at 0, so the first GetHit calls Death.
		health = healthMax;
		// Every other fighter adds its upgrade power to the game's player and shows it on the player's golem panel.
		Player owner = GameManager.Instance != null ? GameManager.Instance.Player : null;
		// The identity check keeps the GameManager's own player from adding to its own power.
		if (owner != null && owner != this) ModifyUpgradePower(owner);
	}

	protected virtual void Start()
	{
		if (enemies != null) enemies.table.Add(this);
	}

	// Walks toward the runner while the state machine allows moving.
	protected virtual void FixedUpdate()
	{
		if (dead || runner == null || SM.AI_State == AI.Stop || SM.AI_State == AI.Die) return;
		// MoveTowards caps each step and never overshoots. For example, speed 5 with a 0.02 s step
		// moves at most 0.1 units.
		rgb.MovePosition(Vector3.MoveTowards(rgb.position, runner.transform.position, currentSpeed * Time.fixedDeltaTime));
	}

	// Each upgrade level adds one point of power.
	protected virtual void ModifyUpgradePower(Player p)
	{
		// The sum of both lever values is added. For example, golemHp 2 and golemDamage 3 add 5.
		p.power += testInit.golemHp + testInit.golemDamage;
	}

	public virtual void Death(int i = -1)
	{
		dead = true;
		SM.AI_State = AI.Die;
	}

	public virtual void GetHit(float power, int weaponID = 0, bool isHeadShot = false, bool isBarrierShot = false, Vector3 shooter_pos = new Vector3())
	{
		SM.TakeDamage(power);
		// The !dead check keeps Death from running again on later hits.
		if (health <= 0f && !dead) Death();
	}

	public void AssignWaypoints()
	{
		// The route is a copy, so editing it leaves the level's waypoint list unchanged.
		route = new List<Waypoint>(Level.instance.waypoints);
		StartCoroutine(Level.instance.AssignEnemies());
	}

	public void SetSpeed(float _speed)
	{
		this.currentSpeed = _speed;
	}

	public static void AssignClosestPlayer()
	{
		// FirstOrDefault returns null when no Player exists, and the next line then dereferences
		// it.
		Player player = global::UnityEngine.Object.FindObjectsOfType<Player>().OrderBy((Player x) => Vector3.Distance(x.transform.position, Camera.main.transform.position)).FirstOrDefault<Player>();
		// The main camera must carry a CameraFollow component.
		Camera.main.GetComponent<CameraFollow>().SetTarget(player.transform);
	}

	public virtual void Movement()
	{
	}

	public virtual void SetPause(bool state)
	{
	}

	public virtual void Dead()
	{
	}
}
