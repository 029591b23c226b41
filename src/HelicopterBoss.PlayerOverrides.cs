/*
 * Runs the helicopter boss, a team-10 Player whose rotor vanes spin endlessly through DOTween. Hit
 * plays the hurt animation and effects, makes the enemy table hostile to its team, credits the
 * runner with money and a helicopter count, and spawns a Tube at the checkpoint while UI targeting
 * and the clone screen fighter are enabled. GetHit applies damage; at zero health the boss dies,
 * counting a kill, awarding money and ending the run in victory. A death animation then leads into
 * the tutorial.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public partial class HelicopterBoss : Player, IDamageable {
    CloneScreen cloneScreen;
    public Animator anim;
    public new LeversInfo testInit;
    public GameObject missile;
    public EnemyManager enemyManager;
    public Transform checkPoint;
    public Tutorial tut;
    readonly string FRONT = "FRONT";
    readonly string DEATH = "DEATH";
    readonly string WALK = "WALK";
    public ParticleSystem effParticle;
    public Tube t;
    public bool isDead;
    public TutorialManager tutorialManager;
    public Transform startPointParent;

    // Use this for initialization
    protected override void Awake () {
        // The boss registers itself as instance before base.Awake runs.
        instance = this;
        testInit = testInit ?? new LeversInfo ();
        team = 10;
        base.Awake ();
    }

    protected override void Start () {
        base.Start ();
        foreach (GameObject vane in vanes)
            vane.transform.DOLocalRotate(new Vector3(0, 360, 0), 0.1f, RotateMode.FastBeyond360).SetLoops(-1).SetRelative(true).SetEase(Ease.Linear);
        startingTime = TimeTrialsManager.instance.GetTimeCurrent();
        cloneScreen = FindObjectOfType<CloneScreen>();
    }

    // Update the target pos and SM.move
    protected override void FixedUpdate () {
        // Velocity is cleared every step, as for ordinary enemies, even when no runner is set.
        rgb.velocity = Vector3.zero;
        if (runner == null) return;
        base.FixedUpdate ();
    }

    public void Death (int i = -1) {
        if (i == -1) {
            // Minus one marks a kill by the player; GetHit always passes it, so every death from
            // damage is counted.
            runner.enemyDeadFromPlayer++;
        }
        isDead = true;
        enemies.RemoveFromTable (this);
        cloneScreen.FighterDisable();
        runner.Victory ();
        SM.AI_State = AI.Stop;
        StartCoroutine (DeathAni ());
    }

    public void Hit (float power, int weaponID = 0, bool isHeadShot = false, bool isBarrierShot = false) {
        if (tutorialManager) tutorialManager.TurretAttackedTutorialStart();

        anim.SetBool (FRONT, false);
        anim.SetBool (WALK, true);
        effParticle.Play ();
        effect.EffectBlood(transform.position);
        StartCoroutine(GetNormalCoroutine());
        enemies.BecomeEnemy(team);
        runner.PlusCountHeli();
        // Every call adds 500 to moneyForHeli and one to helicopterKilled, whether or not the boss
        // dies.
        runner.moneyForHeli += 500;
        runner.helicopterKilled++;
        // The tube is parented to the checkpoint, aimed at startPointParent and starts with speed
        // 0; its position and parent are then handed to the UI as the start point.
        var tube = Instantiate (t);
        tube.transform.position = checkPoint.transform.position;
        tube.transform.parent = checkPoint.transform;
        tube.target = startPointParent.transform;
        tube.speed = 0;
        Debug.Log("<color=blue>HELI HP " + TestBoss.Instance.golemHelicopter.levelHealth + "</color>");
        // The alert appears once the golem helicopter's levelHealth is zero or less.
        if (TestBoss.Instance.golemHelicopter.levelHealth <= 0) {
            TestBoss.Instance.ShowAlert();
        }
        UIManager.instance.Target();
        UIManager.instance.startPos = tube.transform.position;
        UIManager.instance.startPosRootParent = tube.transform.parent.gameObject;
        cloneScreen.FighterEnable();
    }

    // After a hit the boss turns to the front again.
    IEnumerator GetNormalCoroutine () {
        yield return new WaitForSeconds (1f);
        anim.SetBool (WALK, false);
        anim.SetBool (FRONT, true);
    }

    protected override void ModifyUpgradePower (Player p) {
        base.ModifyUpgradePower (p);
        // Sixty-five health per golemHp level on top of the base bonus, e.g. golemHp 2 adds 130.
        p.healthMax += 65 * testInit.golemHp;
        p.weaponGolem.ChangeNameDamage ("Golem Damage :", damageCurrent *factorPower *testInit.golemDamage);
        p.weaponGolem.ChangeNameCooldown ("Golem Cooldown :", timeReloadRemain);
    }

    IEnumerator DeathAni () {
        anim.SetBool (DEATH, true);
        // The death animation gets six seconds before the tutorial starts and the boss is hidden.
        yield return new WaitForSeconds (6);
        Debug.Log ("asassa");
        tut.TutorialTrigger ();
        tut.StartTutorial ();
        gameObject.SetActive (false);
    }

    public override void GetHit (float power, int weaponID = 0, bool isHeadShot = false, bool isBarrierShot = false, Vector3 shooter_pos = new Vector3 ()) {
        // Death sets isDead, so later hits are ignored and the kill rewards are paid only once.
        if (isDead) return;
        health -= power;
        if (health <= 0) {
            SM.TakeDamage (power);
            enemies.EnemyBeingDestroyed (this);
            Death (-1);
            // Battle money grows only while logProgress is below 30, but totalMoney always gains
            // 4.
            if (SGD.instance.gameDataDynamic.logProgress < 30) {
                ProgressManager.Instance.MoneyInBattle += 4;
            }
            ProgressManager.Instance.totalMoney += 4;
            PlayerFlow.Instance.DurningLevelCollectMoney();
            effect.MakeBoom(transform.position);
            SM.AI_State = AI.Die;
        } else
            base.GetHit (power, weaponID, isHeadShot, isBarrierShot, shooter_pos);
    }
}
