/*
 * Hides the fighter's icon at start and gives upgrades 15 health per golemHp level, without the
 * base upgrade bonus.
 */
using UnityEngine;

public partial class Fighter : Player {
    private void Start () {
        icon.SetActive(false);
    }

    protected override void ModifyUpgradePower (Player p) {
        p.healthMax += 15 * testInit.golemHp;
        p.weaponGolem.ChangeNameDamage ("Golem Damage :", damageCurrent * factorPower * testInit.golemDamage);
        p.weaponGolem.ChangeNameCooldown ("Golem Cooldown :", timeReloadRemain);
    }
}
