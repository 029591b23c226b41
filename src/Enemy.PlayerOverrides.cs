/*
 * Adapts the shared Player behaviour for enemies. Each enemy joins team 10, hides its icon, has
 * its velocity cleared every physics step, and adds a golem health bonus when upgrading. On death
 * it counts a kill on the level screen and sends a pooled floating icon from its position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class Enemy : Player, IDamageable {
    StartLevelScreen startLevelScreen;
    protected override void Awake () {
        // testInit gets a default object before base.Awake runs, so later reads of its golem
        // values never meet null; team is set before base.Awake for the same reason.
        testInit = testInit ?? new LeversInfo ();
        team = 10;
        base.Awake ();
        UIManager.instance.UpdatePower(power);
    }

    protected override void Start () {
        base.Start ();
        icon.SetActive(false);
        startLevelScreen = FindObjectOfType<StartLevelScreen>();
    }

    // Update the target pos and SM.move
    protected override void FixedUpdate () {
        // Velocity is zeroed even when runner is missing, so the body never drifts under physics
        // on its own.
        rgb.velocity = Vector3.zero;
        if (runner == null) return;
        base.FixedUpdate ();
    }

    protected override void ModifyUpgradePower (Player p) {
        base.ModifyUpgradePower (p);
        // Three health per golemHp level on top of the base bonus, e.g. golemHp 2 adds 6 to
        // healthMax.
        p.healthMax += 3 * testInit.golemHp;
        p.weaponGolem.ChangeNameDamage ("Golem Damage :", damageCurrent * factorPower * testInit.golemDamage);
        p.weaponGolem.ChangeNameCooldown ("Golem Cooldown :", timeReloadRemain);
    }

    public override void Death (int i = -1) {
        base.Death (i);
        startLevelScreen.AddCountKill();
        DXChange smallIcon;
        // The pooled icon is parented and animated only when it carries a DXChange component.
        if ((smallIcon = ObjectPooler.instance.SpawnFromPool ("EnemyIcon", Vector3.zero, Quaternion.Euler (0, 0, 0)).GetComponent<DXChange> ()) != null) {
            smallIcon.transform.SetParent (GameObject.FindWithTag ("_FloatingBlood").transform);
            smallIcon.transform.localScale = Vector3.one;
            smallIcon.StartFollowObject (icon.transform, 2.6f, 2f, UnityEngine.Random.Range (1.8f, 1.7f), new Vector2 (700, 80));
        }
    }

    IEnumerator DeathAni () {
        yield return new WaitForSeconds (1.5f);
        effect.gameObject.SetActive(true);
        effect.Appear(transform.position + Vector3.up, Quaternion.Euler(-90, 0, 0));
        gameObject.SetActive(false);
    }
}
