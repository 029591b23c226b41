/*
 * Builds weapon, booster and shell scenarios from code and checks how the hands' weapon handler,
 * the boosters manager and the shells behave. The abstract WeaponTest base supplies the factories:
 * tagged game objects, a scene of UI, camera and audio managers, and ready enemies. It also
 * supplies shell and booster prefabs, the player's hands, and a manager whose first booster is
 * active. The three fixtures drive booster switching and counts, throws and shots by weapon mode,
 * and grenade, beep and bazuka shells. They mostly call the code directly and step or run the host
 * for per-frame effects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using BT = Booster.BoosterType;
using WM = WeaponHandler.WeaponMode;

public abstract class WeaponTest : GameTests.EngineTest
{
    /// <summary>
    /// Creates a named object with a tag (Untagged by default) under an optional parent.
    /// </summary>
    protected static GameObject Go(string name, Transform parent = null, string tag = "Untagged") { GameObject g = new GameObject(name) { tag = tag }; g.transform.SetParent(parent); return g; }
    protected static T Add<T>(string name, Transform parent = null) where T : Component => Go(name, parent).AddComponent<T>();
    /// <summary>
    /// Delivers a collision with collider c to the shell's object as an OnCollisionEnter message.
    /// </summary>
    protected static void Hits(Component shell, Collider c) => shell.gameObject.SendMessage("OnCollisionEnter", new Collision(c, Vector3.one, Vector3.up));
    /// <summary>
    /// Finds the collider on the bone that NewEnemy places at Skelet/Pelvis/Bone.
    /// </summary>
    protected static Collider Bone(Enemy e) => e.transform.Find("Skelet/Pelvis/Bone").GetComponent<Collider>();

    // What an enemy's death reaches in the scene.
    protected static void Scene()
    {
        Add<UIManager>("UI").powerText = Add<TextMeshProUGUI>("Power");
        Add<CameraController>("Camera");
        AudioManager a = Add<AudioManager>("Audio");
        (a.sfxSource, a.sounds) = (a.gameObject.AddComponent<AudioSource>(), new List<AudioClip>());
    }

    // Colliders on the root and on a bone three levels down, head, model, ragdoll, weapon; 100 HP.
    protected static Enemy NewEnemy(Vector3 at, Transform parent = null)
    {
        GameObject go = Go("Enemy", parent, "Enemy");
        // The object stays inactive while its fields are filled. As a result, the enemy's startup
        // code runs only at SetActive(true) below, once everything it may read is assigned.
        go.SetActive(false);
        go.transform.position = at;
        Enemy e = go.AddComponent<Enemy>();
        Transform t = go.transform;
        (e.healthMax, e.rg, e.icon, e.head, e.model) = (100f, go.AddComponent<Rigidbody>(), Go("Icon", t), Go("Head", t), Go("Model", t));
        // The head sits one unit up; the calculated-throw test expects the shell to end at this
        // head position.
        e.head.transform.localPosition = Vector3.up;
        go.AddComponent<BoxCollider>();
        go.AddComponent<NavMeshAgent>();
        go.AddComponent<MovementStages>().rg = e.rg;
        e.skelet = Add<Rigidbody>("Skelet", t).gameObject;
        // The bone is tagged Enemy, like the root.
        Go("Bone", Go("Pelvis", e.skelet.transform).transform, "Enemy").AddComponent<BoxCollider>();
        e.proceduralRagdoll = Add<ProceduralRagdoll>("Ragdoll", t);
        e.ragdollMovement = e.proceduralRagdoll.gameObject.AddComponent<RagdollMovement>();
        e.weapon = Add<NavMeshAgent>("Weapon", e.skelet.transform).gameObject;
        go.SetActive(true);
        return e;
    }

    protected static Shell ShellPrefab()
    {
        Shell s = Host.NewPrefab("Knife").AddComponent<Shell>();
        (s.rg, s.model, s.trail, s.magicFire, s.rotateAxis) = (s.gameObject.AddComponent<Rigidbody>(), Go("Model", s.transform), Go("Trail", s.transform), Add<ParticleSystem>("Fire", s.transform), s.transform);
        return s;
    }

    protected static Booster NewBooster(string id, BT type, bool on = false)
    {
        Booster b = ScriptableObject.CreateInstance<Booster>();
        // Every booster starts at defaultCount 3, and the count assertions work down from that
        // value.
        b.boosterId = id; b.boosterType = type; b.isEnabled = on; b.defaultCount = 3;
        // The skin prefab, named id + "Skin", gets a Sparks child with a particle renderer whose
        // sorting layer the mode tests read. The shell skin prefab is id + "Shell", so for id "b"
        // its clone is found as "bShell(Clone)".
        Add<ParticleSystemRenderer>("Sparks", (b.skin = Host.NewPrefab(id + "Skin")).transform).gameObject.AddComponent<ParticleSystem>();
        b.boosterShellSkin = Host.NewPrefab(id + "Shell");
        b.shellPrefab = ShellPrefab().gameObject;
        return b;
    }

    // The player: a fighter with a throw bone and weapon trail, the hands' weapon handler under it.
    protected static WeaponHandler Hands(Transform level = null)
    {
        Fighter f = Go("Player", level).AddComponent<Fighter>();
        (f.icon, f.weaponTrail) = (Go("Icon", f.transform), Go("Trail", f.transform));
        // The throw bone sits at (0,1,0), where the default throw expects its shell when the
        // fighter has no rail car.
        Go("ThrowKnifeBone", Go("Arm", f.transform).transform).transform.position = Vector3.up;
        WeaponHandler h = Add<WeaponHandler>("Hands", f.transform);
        (h.fighter, h.handAnim) = (f, h.gameObject.AddComponent<Animator>());
        // The shell spawn point and the weapons holder are the same object.
        h.shellSpawnPoint = (h.weaponsHolder = Go("Weapons", h.transform).transform).gameObject;
        Add<ScoreController>("Score").weaponHandler = h;
        return h;
    }

    /// <summary>
    /// The first booster passed becomes the active one. Each call makes a new manager object.
    /// </summary>
    protected static BoostersManager Manager(params Booster[] boosters) { BoostersManager m = Add<BoostersManager>("Boosters"); m.boosters = boosters.ToList(); m.activeBooster = boosters[0]; return m; }
}

public class WeaponBoosterTests : WeaponTest
{
    [Fact]
    public void InitializeSetBoosterAndDeactivate()
    {
        WeaponHandler h = Hands();
        Booster knife = NewBooster("classic_knife", BT.Throw, true), bomb = NewBooster("bomb", BT.Shot);
        (bomb.boosterTimer, bomb.timer) = (30f, Add<BoosterTimer>("Timer"));
        BoostersManager m = Manager(knife, bomb);
        BoostersManager.instance.Initialize();
        // After Initialize, the enabled knife's count drops from 3 to 2 and the bomb keeps 3. The
        // bomb's 30 s timer starts with 29 counted and its BoosterTimer enabled and on.
        Assert.True(knife.count == 2 && bomb.count == 3 && bomb.boosterTimeCount == 29f && bomb.timer.enabled && bomb.timer.isOn);
        // SetBooster(bomb, true) drops the knife to 1 and moves the enabled flag and the handler's
        // mode to the bomb's shot.
        m.SetBooster(bomb, true);
        Assert.True(knife.count == 1 && m.activeBooster == bomb && bomb.isEnabled && !knife.isEnabled && h.currentWeaponMode == WM.weapon_shot);
        // Deactivating with (true, false) returns to the knife and the default throw.
        m.DeactivateBooster(true, false);
        Assert.True(m.activeBooster == knife && knife.isEnabled && !bomb.isEnabled && h.currentWeaponMode == WM.default_throw);
        m.DeactivateBooster(false, true);
        // After deactivating with (false, true), SetBooster(bomb, false) switches back to the bomb
        // without changing either count.
        m.SetBooster(bomb, false);
        Assert.True(knife.count == 1 && bomb.count == 3 && m.activeBooster == bomb && h.currentWeaponMode == WM.weapon_shot);
    }

    [Fact]
    public void SetBoosterStopsOtherCooldownsAndInitializeNeedsNoEnabledOne()
    {
        Hands();
        Booster a = NewBooster("a", BT.Throw, true), b = NewBooster("b", BT.Throw);
        (a.timer, a.isCountingBooster) = (Add<BoosterTimer>("Timer"), true);
        // Switching to b stops a's counting and disables its timer. Initialize on a manager
        // holding only a then leaves a's count at 3.
        Manager(a, b).SetBooster(b, false);
        Assert.False(a.isCountingBooster || a.timer.enabled);
        Manager(a).Initialize();
        Assert.Equal(3, a.count);
    }
}

public class WeaponThrowTests : WeaponTest
{
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void DefaultThrowHitsTheHeadAndKillsNextFrame(bool railCar)
    {
        // The UI, camera and audio objects are needed because the enemy's death reaches them.
        Scene();
        WeaponHandler h = Hands();
        if (railCar) h.fighter.railCarTransform = Go("RailCar").transform;
        Enemy e = NewEnemy(Vector3.forward * 10);
        h.ChangeWeaponMode(NewBooster("b", BT.Throw), false);
        h.SetDefaultWeapon(false);
        // The throw passes the enemy's root collider as its target.
        h.Throw(Vector3.zero, false, e.GetComponent<Collider>());
        Shell s = e.model.GetComponentInChildren<Shell>();
        // The shell ends under the enemy model, flagged as collided and kinematic. It sits at the
        // rail car's (0,0,0) when one is set and at the throw bone's (0,1,0) otherwise. The enemy
        // dies only on the next step.
        Assert.True(s.transform.position == (railCar ? Vector3.zero : Vector3.up) && s.isCollision && s.rg.isKinematic && !e.statusManagement.dead);
        // A second shell also appears under the fighter's weapon trail.
        Assert.NotNull(h.fighter.weaponTrail.GetComponentInChildren<Shell>());
        Host.Step();
        Assert.True(e.statusManagement.dead);
    }

    [Theory]
    [InlineData(BT.Throw, WM.weapon_throw, true)]
    [InlineData(BT.Shot, WM.weapon_shot, false)]
    [InlineData(BT.Calculated, WM.calculated_throw, false)]
    public void ChangeWeaponModeByBoosterType(BT type, WM mode, bool shellShown)
    {
        WeaponHandler h = Hands();
        h.ChangeWeaponMode(NewBooster("b", type), true);
        // Each booster type maps to a weapon mode, and the hand animator's last trigger is the
        // type's name. Only the Throw type shows the cloned shell skin.
        Assert.True(h.currentWeaponMode == mode && h.handAnim.lastTrigger == type.ToString() && (GameObject.Find("bShell(Clone)") != null) == shellShown);
        Assert.Equal("Weapon", h.weaponsHolder.GetComponentInChildren<ParticleSystemRenderer>().sortingLayerName);
        // Passing null returns to the default throw; the weapons holder is checked empty only
        // after a step.
        h.ChangeWeaponMode(null, true);
        Host.Step();
        Assert.True(h.currentWeaponMode == WM.default_throw && h.weaponsHolder.childCount == 0);
    }

    [Fact]
    public void ThrowNeedsABoosterFirstAndHandsShotKeepsItsMode()
    {
        WeaponHandler h = Hands();
        // With no booster equipped, a throw creates no Shell.
        h.Throw(Vector3.forward, false, null);
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<Shell>());
        // In hands_shot mode, equipping a Throw booster keeps that mode and leaves canThrow false.
        h.currentWeaponMode = WM.hands_shot;
        h.ChangeWeaponMode(NewBooster("b", BT.Throw), true);
        Assert.True(h.currentWeaponMode == WM.hands_shot && !h.canThrow);
    }

    [Fact]
    public void ABoosterWithoutSkinsEquipsAndACalculatedThrowNeedsNoTarget()
    {
        WeaponHandler h = Hands();
        Booster b = NewBooster("b", BT.Calculated);
        (b.skin, b.boosterShellSkin) = (null, null);
        h.ChangeWeaponMode(b, false);
        h.Throw(Vector3.zero, false, null);
        Assert.True(h.currentWeaponMode == WM.calculated_throw && UnityEngine.Object.FindObjectsOfType<Shell>().Single().rg.velocity == Vector3.zero);
    }

    [Fact]
    public void ShotDelayRestartsAboutEverySecondWhileHeld()
    {
        WeaponHandler h = Hands();
        h.ChangeWeaponMode(NewBooster("b", BT.Shot), false);
        // shotDelay is private, so reflection reads it.
        var delay = typeof(WeaponHandler).GetField("shotDelay", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        // After fifty-one held shots, one per step, the delay has run down to a small positive
        // value of at most 0.02. The next step and held shot restart it at exactly 1.
        for (int i = 0; i < 51; i++) { Host.Step(); h.Throw(Vector3.forward, true, null); }
        Assert.InRange((float)delay.GetValue(h), 1e-7f, 0.02f);
        Host.Step();
        h.Throw(Vector3.forward, true, null);
        Assert.Equal(1f, delay.GetValue(h));
    }

    [Fact]
    public void WeaponThrowRespawnsAndThrowsTheBoosterShell()
    {
        WeaponHandler h = Hands();
        Booster b = NewBooster("b", BT.Throw, true);
        b.shellPrefab.AddComponent<Booster_Energy>();
        Manager(b);
        h.ChangeWeaponMode(b, false);
        bool thrown = false;
        // The callback records whether it was called with a true booster flag and no collider.
        h.onThrow = (booster, c) => thrown = booster && c == null;
        h.Throw(Vector3.forward * 10, false, null);
        Shell s = UnityEngine.Object.FindObjectsOfType<Shell>().Single();
        // The thrown shell is detached and flying along +Z, and a fresh shell skin is already
        // under weaponBulletStart.
        Assert.True(s.transform.parent == null && s.rg.velocity.z > 0 && h.weaponBulletStart.Find("bShell(Clone)") != null);
        Host.Step();
        Booster_Energy ball = s.GetComponent<Booster_Energy>();
        // One step later, the energy component is enabled and owned by the player, and the shell
        // skin clone is no longer found.
        Assert.True(thrown && ball.isEnabled && ball.boosterOwner == Booster_Energy.BoosterOwner.player && GameObject.Find("bShell(Clone)") == null);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void CalculatedThrowAimsAtTheNearestEnemy(bool energy)
    {
        Scene();
        Transform level = Go("Level").transform;
        WeaponHandler h = Hands(level);
        // autoAim is on. The throw names the far enemy at 30 units, yet after a second the shell
        // sits at the head of the near one at 4 units.
        h.fighter.autoAim = true;
        Enemy near = NewEnemy(Vector3.forward * 4, level), far = NewEnemy(Vector3.forward * 30, level);
        Booster b = NewBooster("b", BT.Calculated, true);
        if (energy) { b.shellPrefab.AddComponent<Booster_Energy>(); b.boosterShellSkin.AddComponent<Booster_Energy>(); }
        Manager(b);
        h.ChangeWeaponMode(b, false);
        h.Throw(Vector3.zero, false, far.GetComponent<Collider>());
        Host.Run(1f);
        // With an energy component, the checked object is the shell skin clone, whose energy
        // component ends up owned by the enemy. Otherwise it is the single Shell: its model lies
        // on it, its fire is playing and the far enemy is dead.
        Transform flown = (energy ? GameObject.Find("bShell(Clone)") : UnityEngine.Object.FindObjectsOfType<Shell>().Single().gameObject).transform;
        Assert.True(flown.position == near.head.transform.position);
        if (energy) Assert.Equal(Booster_Energy.BoosterOwner.enemy, flown.GetComponent<Booster_Energy>().boosterOwner);
        else Assert.True(far.statusManagement.dead && flown.GetComponent<Shell>().model.transform.position == flown.position && flown.GetComponent<Shell>().magicFire.isPlaying);
    }

    [Fact]
    public void AShellThatHitIsNotDestroyedByItsTimer()
    {
        // The wall is tagged Wall. The hit shell is stuck to it directly through Hit, while the
        // missed one only flies right.
        GameObject wall = Go("Wall", null, "Wall");
        Shell hit = UnityEngine.Object.Instantiate(ShellPrefab()), missed = UnityEngine.Object.Instantiate(ShellPrefab());
        missed.rg.velocity = Vector3.right;
        hit.EnableAutoDestroy();
        missed.EnableAutoDestroy();
        Host.Step();
        hit.Hit(wall);
        Host.Step();
        // The missed shell turns to face its velocity.
        Assert.True(missed.transform.forward == Vector3.right);
        // After ten seconds, the timer has destroyed the shell that missed. The one that hit stays
        // parented to the wall and kinematic.
        Host.Run(10f);
        Assert.True(hit != null && hit.transform.parent == wall.transform && hit.rg.isKinematic && missed == null);
    }
}

public class WeaponShellTests : WeaponTest
{
    // Pools, options and the weapon with its upgrades: GetDamage() = 10 * 2 + 10.
    static PoolManager Weapons(string id)
    {
        PoolManager p = Add<PoolManager>("Pools");
        // The pooled grenade prefab carries a Grenade and a Rigidbody, and grenades spawn under
        // GrenadeContainer.
        p.Pool_Grenade.prefabs.Add(Host.NewPrefab("Grenade"));
        p.Pool_Grenade.prefabs[0].AddComponent<Grenade>().gameObject.AddComponent<Rigidbody>();
        p.GrenadeContainer = Go("Grenades").transform;
        Add<Options>("Options");
        WeaponController w = Add<WeaponController>("Weapon");
        (w.weaponID, w.temp_upgradeDamageOwnUp, w.temp_upgradeRadiusExplosionUp, w.upgradeDamageTemp) = (id, 2f, 2f, 10f);
        // The chained assignment sets all three increases to 0.5.
        w.IncreaseDynamiteDamage = w.IncreaseDynamiteRadius = w.increaseRadius = 0.5f;
        return p;
    }

    static DynamiteShell Dynamite(Vector3 at)
    {
        DynamiteShell d = Add<DynamiteShell>("Dynamite");
        (d.transform.position, d.rg, d.launchTransform) = (at, d.gameObject.AddComponent<Rigidbody>(), d.transform);
        d.gameObject.AddComponent<AudioSource>();
        return d;
    }

    [Theory]
    [InlineData("Type23", 10f, 15f, 4f, 20f)]
    [InlineData("Type24", 20f, 10f, 10f, 40f)]
    [InlineData("Type1", 20f, 10f, 3f, 20f)]
    public void DynamiteThrowsAGrenadeByWeaponType(string id, float damage, float bonus, float radius, float speed)
    {
        Scene();
        PoolManager p = Weapons(id);
        WeaponController.Instance.hasDynamiteAddDrop1 = true;
        WeaponController.Instance.dynamiteAddDropRate = 2f;
        Add<GameManager>("Game").hpItems = new[] { Host.NewPrefab("HP") };
        // The enemy stands 0.6 inside the grenade radius on Z, so the blast reaches it.
        Enemy e = NewEnemy(new Vector3(0, 0, radius - 0.6f));
        // weaponTime is read before launching, and the launch is expected to add 0.2 to it.
        float turn = NextTurn.weaponTime;
        Dynamite(Vector3.zero).LaunchShell(Vector3.forward);
        Grenade g = p.GrenadeContainer.GetComponentInChildren<Grenade>();
        // Scale x is speed / 20: 1 for Type23 and 2 for Type24.
        Assert.Equal(new[] { damage, bonus, radius, speed / 20f, turn + 0.2f }, new[] { g.damage, g.bonusDamage, g.radius, g.transform.localScale.x, NextTurn.weaponTime });
        // Velocity is (up + forward) times speed times 4, for example (0,80,80) for speed 20. The
        // HP drop appears with the drop flag and rate set.
        Assert.True(g.GetComponent<Rigidbody>().velocity == (Vector3.up + Vector3.forward) * speed * 4f && GameObject.Find("HP(Clone)") != null);
        Host.Run(1.1f);
        // After 1.1 s, health falls by damage plus bonus (for Type23, 100 - 10 - 15 = 75), and the
        // grenade is inactive.
        Assert.True(e.health == 100f - damage - bonus && !g.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(true, "own")]
    [InlineData(false, "T_beep1")]
    [InlineData(false, "DefaultBeepSFX")]
    public void BeepFallsBackFromWeaponToNamedToDefault(bool own, string beep)
    {
        // The default beep is always registered. own adds a weapon grenade audio, and the T_beep1
        // case registers that resource for weapon ID "T".
        PoolManager p = Weapons("T");
        if (own) WeaponController.Instance.grenadeAudios.Add(new WeaponController.GrenadeAudio { sound = new AudioClip("own", 1f) });
        if (beep == "T_beep1") Host.RegisterResource("SFX/T_beep1", new AudioClip(beep, 1f));
        Host.RegisterResource("SFX/DefaultBeepSFX", new AudioClip("DefaultBeepSFX", 1f));
        Dynamite(Vector3.zero).LaunchShell(Vector3.forward);
        // The expected pick order is the weapon's own audio, then SFX/T_beep1, then
        // SFX/DefaultBeepSFX.
        Assert.Equal(beep, p.GrenadeContainer.GetComponentInChildren<Grenade>().beep.name);
    }

    [Fact]
    public void BazukaShellExplodesOnAnEndPointOrWhenItsTimeIsUp()
    {
        BazukaShell[] s = new BazukaShell[2];
        for (int i = 0; i < 2; i++)
        {
            s[i] = Add<BazukaShell>("Bazuka");
            (s[i].shotExplosionObj, s[i].liveParticles, s[i].endTime) = (Host.NewPrefab("Boom"), Go("Smoke", s[i].transform), 2f);
        }
        // Hitting an EndPoint-tagged collider explodes the first shell at once: it deactivates,
        // its smoke is detached and an explosion clone appears.
        Hits(s[0], Go("End", null, "EndPoint").AddComponent<BoxCollider>());
        Assert.True(!s[0].gameObject.activeSelf && s[0].liveParticles.transform.parent == null && GameObject.Find("Boom(Clone)") != null);
        // At 1.3 s that explosion is gone, while the second shell, short of its 2 s, is still
        // active. By 2.3 s the second shell has exploded, and by 3.3 s its explosion is gone and
        // the shell is inactive.
        Host.Run(1.3f);
        Assert.True(GameObject.Find("Boom(Clone)") == null && s[1].gameObject.activeSelf);
        Host.Run(1f);
        Assert.NotNull(GameObject.Find("Boom(Clone)"));
        Host.Run(1f);
        Assert.True(GameObject.Find("Boom(Clone)") == null && !s[1].gameObject.activeSelf);
    }
}
