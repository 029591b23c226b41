/*
 * Combat tests that build small scenes from bare GameObjects and check enemies, the helicopter
 * boss, the fighter, camera following and drones. CombatTest supplies the shared helpers: Add
 * makes a named object with one component, Held fills a component's fields on an inactive object,
 * Scene adds the camera, UI, camera controller and audio the combat code looks for, and ShotBy
 * makes a shell fired by a chosen player type. Each test composes these, advances simulated time
 * with Host.Step or Host.Run, and asserts on the resulting state. Dispose resets the static
 * ability list between tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using Object = UnityEngine.Object;

namespace GameTests
{
    public abstract class CombatTest : EngineTest
    {
        /// <summary>
        /// Every call makes a fresh GameObject; with no parent, null is passed to SetParent. The
        /// component is returned so callers can chain field assignments, as Scene does.
        /// </summary>
        protected static T Add<T>(string name, Component parent = null) where T : Component
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent?.transform);
            return go.AddComponent<T>();
        }

        // Made inactive, filled as the scene holds it, then woken.
        protected static T Held<T>(Action<T> fill) where T : Component
        {
            GameObject go = new GameObject(typeof(T).Name);
            // Deactivating before AddComponent means fill must set every field the component needs
            // at start-up, since the object is activated as soon as fill returns.
            go.SetActive(false);
            T c = go.AddComponent<T>();
            fill(c);
            go.SetActive(true);
            return c;
        }

        /// <summary>
        /// Most tests call this first, before building the object under test; the audio manager
        /// gets a source and an empty clip list so sound lookups have something to read.
        /// </summary>
        protected static void Scene()
        {
            Add<Camera>("Cam").gameObject.tag = "MainCamera";
            Add<UIManager>("UI").powerText = Add<TextMeshProUGUI>("Power");
            Add<CameraController>("CamCtrl");
            AudioManager a = Add<AudioManager>("Audio");
            (a.sfxSource, a.sounds) = (a.gameObject.AddComponent<AudioSource>(), new List<AudioClip>());
        }

        /// <summary>
        /// TakeHitOnAWearableWithEachAbility installs an ability list with a chosen index and a
        /// counting callback; replacing it here keeps the next test from inheriting both.
        /// </summary>
        public override void Dispose()
        {
            DataManager.abilityList = new DataManager.AbilityList();
            base.Dispose();
        }

        protected static Shell ShotBy(Type shooter)
        {
            Shell s = Add<Shell>("Shell");
            // The added component is cast to Player, so shooter must be Player or a type derived
            // from it; tests pass Player, Foo_Car, Foo_Plane and Foo_Boat.
            s._player = (Player)new GameObject("Player").AddComponent(shooter);
            (s.shellOwner, s.model, s.trail, s.rg) = (s._player.gameObject, new GameObject("M"), new GameObject("T"), s.gameObject.AddComponent<Rigidbody>());
            return s;
        }
    }

    public class CombatEnemyTests : CombatTest
    {
        // Ragdoll skeleton, weapon in a hand, movement on a stage.
        static Enemy NewEnemy(Enemy.EnemyType type = Enemy.EnemyType.classic) => Held<Enemy>(e =>
        {
            GameObject go = e.gameObject;
            (e.enemyType, e.rg, e.icon) = (type, go.AddComponent<Rigidbody>(), Add<Transform>("Icon", e).gameObject);
            go.AddComponent<NavMeshAgent>();
            MovementStages m = go.AddComponent<MovementStages>();
            (m.rg, m.characterController, m.stage) = (e.rg, go.AddComponent<CharacterController>(), Add<Stage>("Stage"));
            e.skelet = Add<BoxCollider>("Skelet", e).gameObject;
            e.skelet.AddComponent<Rigidbody>();
            e.pelvis = Add<Rigidbody>("Pelvis", e.skelet.transform);
            e.rgSegments = new[] { e.pelvis };
            e.proceduralRagdoll = Add<ProceduralRagdoll>("Ragdoll", e);
            e.proceduralRagdoll.animator = e.proceduralRagdoll.gameObject.AddComponent<Animator>();
            e.ragdollMovement = e.proceduralRagdoll.gameObject.AddComponent<RagdollMovement>();
            // The weapon hangs under a Hand child of the pelvis and starts at Vector3.one, so a
            // kill can be seen resetting it to zero.
            e.weapon = Add<NavMeshAgent>("Weapon", Add<Transform>("Hand", e.pelvis)).gameObject;
            e.weapon.transform.localPosition = Vector3.one;
        });

        [Fact]
        public void TakeDamageKillsOnceThroughDead()
        {
            Scene();
            Enemy e = NewEnemy();
            Host.Step();
            // GetValueOrDefault reads 0 when no kill has been recorded, so the check is relative
            // to whatever earlier tests left in the static table.
            float kills = ItemStats.values.GetValueOrDefault(ItemStats.Params.kills);
            // Two equal hits of 11: the first is expected to kill and return true, the second to
            // be refused; the counter rising by exactly one shows the death is counted once.
            Assert.True(e.TakeDamage(11f));
            Assert.False(e.TakeDamage(11f));
            Assert.Equal(kills + 1, ItemStats.values[ItemStats.Params.kills]);
            Assert.True(e.statusManagement.ragdollState && e.statusManagement.stun && e.movement.passive && e.knockDown);
            Assert.True(e.rg.velocity.z > 0 && e.statusManagement.invulnerableTimer > 0);
            Assert.Equal(Vector3.zero, e.weapon.transform.localPosition);
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        public void TakeDamageRefusedWhenDeadOrNotTakingDamage(int flag)
        {
            Scene();
            Enemy e = NewEnemy();
            StatusManagement s = e.statusManagement;
            (s.dead, s.deadState, s.takeDamageState) = (flag == 0, flag == 1, flag != 2);
            Assert.False(e.TakeDamage(11f) || e.knockDown);
        }

        /// <summary>
        /// Rows give the ability index, whether the enemy starts passive, how often onUIAnimation
        /// should fire, whether the enemy dies, and whether an invulnerability timer is running;
        /// ability 3 fires once and kills, but with invulnerableTimer 1 it fires none and the enemy
        /// survives.
        /// </summary>
        [Theory]
        [InlineData(0, false, 0, true)]
        [InlineData(2, true, 1, false)]
        [InlineData(3, false, 1, true)]
        [InlineData(4, false, 1, true)]
        [InlineData(3, false, 0, false, true)]
        public void TakeHitOnAWearableWithEachAbility(int ability, bool passive, int boosts, bool killed, bool invulnerable = false)
        {
            Scene();
            Enemy e = NewEnemy();
            AIBehaviour ai = Add<AIBehaviour>("AI");
            // Ten Wearable slots are made; the hit targets slot 6, read back through
            // ReferenceManager.wearable.
            Add<ReferenceManager>("Refs").slot = Enumerable.Range(0, 10).Select(i => Add<Wearable>("Slot" + i).gameObject).ToArray();
            Shell s = ShotBy(typeof(Player));
            s._player.stats.Add(new VariableData { name = "damage" });
            int shown = 0;
            DataManager.abilityList = new DataManager.AbilityList { index = ability, onUIAnimation = () => shown++ };
            e.movement.passive = passive;
            if (invulnerable) e.statusManagement.invulnerableTimer = 1f;
            e.TakeHit(ReferenceManager.wearable.slot[6].transform, s);
            // AI health is expected at 99.5 in every row, killed or not.
            Assert.Equal((99.5f, boosts, killed), (ai.health, shown, e.statusManagement.dead));
            // After 2.1 seconds the shell is expected to be gone exactly in the rows where the
            // enemy died.
            Host.Run(2.1f);
            Assert.Equal(killed, s == null);
        }

        /// <summary>
        /// No assertion: the test passes when TakeHitBuster with a null shell argument completes
        /// without throwing.
        /// </summary>
        [Fact]
        public void BusterHitWithNoShellInterface()
        {
            Scene();
            Enemy e = NewEnemy();
            Add<AIBehaviour>("AI");
            Add<ReferenceManager>("Refs").slot = Enumerable.Range(0, 10).Select(i => Add<Wearable>("Slot" + i).gameObject).ToArray();
            ShellBuster s = Add<ShellBuster>("Buster");
            s.shellOwner = new GameObject("Owner");
            e.TakeHitBuster(e.transform, s.gameObject, null);
        }

        /// <summary>
        /// Rows put the skeleton at y -11 on a classic or big enemy, or the body at z -51; all must
        /// end dead, deletedFails rises only in the y rows, and totalRunEnemyLevelStats grows by
        /// (int)type.
        /// </summary>
        [Theory]
        [InlineData(Enemy.EnemyType.classic, -11f, 0f)]
        [InlineData(Enemy.EnemyType.big, -11f, 0f)]
        [InlineData(Enemy.EnemyType.classic, 0f, -51f)]
        public void CheckToDestroyKillsBelowTheLimits(Enemy.EnemyType type, float y, float z)
        {
            Scene();
            Enemy e = NewEnemy(type);
            float runs = ItemStats.values.GetValueOrDefault(ItemStats.Params.totalRunEnemyLevelStats);
            e.transform.position = new Vector3(0, 0, z);
            e.skelet.transform.position = new Vector3(0, y, z);
            e.CheckToDestroy();
            Assert.True(e.statusManagement.dead);
            Assert.Equal(y < 0 ? 1 : 0, e.movement.stage.deletedFails);
            Assert.Equal(runs + (int)type, ItemStats.values.GetValueOrDefault(ItemStats.Params.totalRunEnemyLevelStats));
        }

        [Fact]
        public void GolemDeathCountsTheKillAndFliesAPooledIcon()
        {
            Scene();
            GameObject icon = Host.NewPrefab("EnemyIcon");
            icon.AddComponent<DXChange>();
            // Built through Held so the single-slot EnemyIcon pool is in place before the pooler
            // activates.
            Held<ObjectPooler>(p => p.pools = new List<ObjectPooler.Pool> { new ObjectPooler.Pool { tag = "EnemyIcon", prefab = icon, size = 1 } });
            // The flying icon is expected to appear as the first child of this _FloatingBlood
            // object.
            GameObject blood = new GameObject("Blood") { tag = "_FloatingBlood" };
            StartLevelScreen screen = Add<StartLevelScreen>("StartScreen");
            Enemy e = NewEnemy();
            e.transform.position = new Vector3(5, 1, 0);
            Host.Step();
            e.Death();
            Assert.Equal((1, AI.Die), (screen.countKill, e.SM.AI_State));
            Transform flying = blood.transform.GetChild(0);
            // After five seconds the icon is expected at the enemy's icon position and
            // deactivated.
            Host.Run(5f);
            Assert.Equal(e.icon.transform.position, flying.position);
            Assert.False(flying.gameObject.activeSelf);
        }
    }

    public class CombatBossTests : CombatTest
    {
        // Difficulty table: damage 10, 25, 40 for ids 0..2.
        static HelicopterBoss NewBoss(int hp, Action<HelicopterBoss> fill = null)
        {
            // Only added when no instance exists, since BossSpinsUpAndIsDefeatedByHits adds its
            // own first.
            if (TimeTrialsManager.instance == null) Add<TimeTrialsManager>("Trials");
            Add<TimeTrialsGameManager>("TrialsGame");
            GameManager gm = Add<GameManager>("GM");
            foreach (float d in new[] { 10f, 25f, 40f }) gm.DifficultyValue.ListHelicopterDamage.Add(new GameManager.HelicopterDamage { damage = d });
            return Held<HelicopterBoss>(b =>
            {
                b.gameObject.AddComponent<Rigidbody>();
                b.HP = hp;
                b.vanes = new List<GameObject> { Add<Transform>("Vane", b).gameObject };
                fill?.Invoke(b);
            });
        }

        [Fact]
        public void BossSpinsUpAndIsDefeatedByHits()
        {
            Scene();
            Add<TimeTrialsManager>("Trials");
            // Running one second before the boss exists makes its expected startingTime 1.
            Host.Run(1f);
            HelicopterBoss b = NewBoss(30, x => x.graphic = x.gameObject);
            Host.Step();
            Assert.Equal(1f, b.startingTime, 1);
            Assert.NotEqual(Vector3.zero, b.vanes[0].transform.localEulerAngles);
            // After RotationVanes and 7.1 seconds the vane is expected back at zero rotation.
            b.RotationVanes();
            Host.Run(7.1f);
            Assert.Equal(Vector3.zero, b.vanes[0].transform.localEulerAngles);
            Shell s = ShotBy(typeof(Foo_Plane));
            // A plane shell takes HP from 30 to 5, the 25 of the second table entry; the defeat
            // flag is set only when the buster hit brings HP to 0.
            b.TakeHit(b.transform, s);
            Assert.Equal(5, b.HP);
            Assert.False(TimeTrialsGameManager.instance.bossDefeated);
            b.TakeHitBuster(b.transform, s.gameObject, s);
            Assert.Equal(0, b.HP);
            Assert.True(TimeTrialsGameManager.instance.bossDefeated);
        }

        [Fact]
        public void BossInOneChanceModeStaysUndefeatedAtZero()
        {
            Scene();
            Add<PlayerCharacteristics>("Chars").oneChance = true;
            HelicopterBoss b = NewBoss(30);
            // A boat shell deals the third entry, 40, so 30 becomes -10, and with oneChance set
            // the boss stays undefeated.
            b.TakeHit(b.transform, ShotBy(typeof(Foo_Boat)));
            Assert.Equal(-10, b.HP);
            Assert.False(TimeTrialsGameManager.instance.bossDefeated);
        }

        [Fact]
        public void BossGetHitToZeroDiesWithMoneyAndBoom()
        {
            Scene();
            Add<CloneScreen>("Clone").fighterView = new GameObject("View");
            Add<SGD>("SGD");
            Add<ProgressManager>("Progress");
            Add<PlayerFlow>("Flow").moneyText = Add<UnityEngine.UI.Text>("Money");
            HelicopterBoss b = NewBoss(30, x =>
            {
                x.anim = x.gameObject.AddComponent<Animator>();
                x.effect = Add<PlayerEffects>("Effects", x);
                (x.effect.bloodPrefab, x.effect.boomPrefab) = (Host.NewPrefab("Blood"), Host.NewPrefab("Boom"));
                (x.enemies, x.runner) = (Add<EnemyManager>("Enemies"), Add<Runner>("Runner"));
                x.tut = Add<Tutorial>("Tutorial");
                x.tut.gameObject.SetActive(false);
                // With healthMax 10, hits of 4 and 6 reach it; the further hit of 6 after death
                // must leave the death counts at 1.
                x.healthMax = 10;
            });
            Host.Step();
            b.GetHit(4f);
            Assert.False(b.isDead);
            b.GetHit(6f);
            b.GetHit(6f);
            Assert.True(b.isDead && b.runner.victory);
            Assert.Equal((1, 1, AI.Die), (b.runner.enemyDeadFromPlayer, b.enemies.destroyedCount, b.SM.AI_State));
            // Both money totals are expected to be 4 after the kill.
            Assert.Equal((4, 4), (ProgressManager.Instance.MoneyInBattle, ProgressManager.Instance.totalMoney));
            Assert.NotNull(GameObject.Find("Boom(Clone)"));
            // After 6.1 seconds the boss is expected hidden and the inactive tutorial shown.
            Host.Run(6.1f);
            Assert.False(b.gameObject.activeSelf);
            Assert.True(b.tut.gameObject.activeSelf);
        }

        [Fact]
        public void FighterHidesItsIconAndAddsHealthToThePlayer()
        {
            Player p = Add<GameManager>("GM").Player = Add<Player>("Player");
            p.weaponGolem = Add<WeaponGolemInfo>("Golem");
            (p.weaponGolem.damageText, p.weaponGolem.cooldownText) = (Add<UnityEngine.UI.Text>("D"), Add<UnityEngine.UI.Text>("C"));
            // The fighter starts with golemHp 2, golemDamage 3, damageCurrent 10 and reload 4; the
            // player is expected to end with healthMax 30 and the golem text showing 30.
            Fighter f = Held<Fighter>(x => (x.icon, x.testInit, x.damageCurrent, x.timeReloadRemain) = (new GameObject("Icon"), new LeversInfo { golemHp = 2, golemDamage = 3 }, 10, 4));
            Host.Step();
            Assert.False(f.icon.activeSelf);
            Assert.Equal((30f, "Golem Damage : 30"), (p.healthMax, p.weaponGolem.damageText.text));
        }

        [Fact]
        public void CameraFollowsTheClosestPlayer()
        {
            Camera cam = Add<Camera>("Main Camera");
            cam.tag = "MainCamera";
            CameraFollow follow = cam.gameObject.AddComponent<CameraFollow>();
            Add<Player>("Far").transform.position = new Vector3(0, 0, 30);
            Player near = Add<Player>("Near");
            near.transform.position = new Vector3(0, 0, 3);
            // The camera stays at the origin, so the player at z 3 is nearer than the one at z 30
            // and is expected as the follow target.
            Player.AssignClosestPlayer();
            Assert.Equal(near.transform, follow.target);
        }
    }

    public class CombatDroneTests : CombatTest
    {
        // The player's mover stands at waypoint 1 of the route.
        static Waypoint Route()
        {
            Add<PlayerController>("Player").transform.position = new Vector3(0, 0, -20);
            Add<MovementController>("Mover");
            Add<ProceduralMapManager>("Map");
            WaypointsManager wm = Add<WaypointsManager>("Route");
            // Disabled before currentWaypoint is set by hand;
            // DroneJoinsTheWaypointAndAllStopWhenOneIsDestroyed later swaps it through
            // WaypointsManager.instance.
            wm.enabled = false;
            wm.currentWaypoint = Add<Waypoint>("W1");
            wm.currentWaypoint.id = 1;
            return wm.currentWaypoint;
        }

        static Drone NewDrone() => Held<Drone>(d =>
        {
            (d.rg, d.graphic, d.strenght, d.sideSpeed, d.speedRotateVane) = (d.gameObject.AddComponent<Rigidbody>(), Add<Transform>("Graphic", d).gameObject, 1, new Vector2(1, 2), 0.2f);
            d.vanes = new List<GameObject> { Add<Transform>("Vane", d.graphic.transform).gameObject };
        });

        [Fact]
        public void DroneJoinsTheWaypointAndAllStopWhenOneIsDestroyed()
        {
            Scene();
            Waypoint w = Route();
            Drone a = NewDrone(), b = NewDrone();
            Host.Step();
            // Both drones are expected to register with the current waypoint in creation order, as
            // enemies and as drone objects.
            Assert.Equal(new[] { a, b }, w.enemiesToDeath);
            Assert.Equal(new[] { a.gameObject, b.gameObject }, w.drones);
            Quaternion spin = b.vanes[0].transform.localRotation;
            Host.Run(0.6f);
            Assert.NotEqual(spin, b.vanes[0].transform.localRotation);
            // One car hit on drone a is expected to stop b's vane too within 0.2 seconds and to
            // record id 11.
            a.TakeHit(a.transform, ShotBy(typeof(Foo_Car)));
            spin = b.vanes[0].transform.localRotation;
            Host.Run(0.2f);
            Assert.Equal(spin, b.vanes[0].transform.localRotation);
            Assert.Equal(new[] { 11 }, ProceduralMapManager.instance.destroyedEnemyIDs);
            // Moving the route to a new waypoint and stepping is expected to empty the old
            // waypoint's enemy list.
            WaypointsManager.instance.currentWaypoint = Add<Waypoint>("W2");
            Host.Step();
            Assert.Empty(w.enemiesToDeath);
        }

        [Theory]
        [InlineData(0, false)]
        [InlineData(1, false)]
        [InlineData(2, false)]
        [InlineData(0, true)]
        [InlineData(1, true)]
        [InlineData(2, true)]
        public void DestroyedIdByVehicleOrDamageIdCountedOnce(int vehicle, bool buster)
        {
            Scene();
            Route();
            Drone d = NewDrone();
            Host.Step();
            // Vehicle 0, 1 and 2 pick car, plane and boat, expected to record ids 11, 12 and 13;
            // two hits on the same drone, plain or buster, must record the id only once.
            Shell s = ShotBy(new[] { typeof(Foo_Car), typeof(Foo_Plane), typeof(Foo_Boat) }[vehicle]);
            for (int i = 0; i < 2; i++)
                if (buster) d.TakeHitBuster(d.transform, s.gameObject, s); else d.TakeHit(d.transform, s);
            Assert.Equal(new[] { 11 + vehicle }, ProceduralMapManager.instance.destroyedEnemyIDs);
        }
    }
}
