/*
 * Builds a small game world in code and checks how a level sets itself up, counts kills, walks its
 * waypoint route, and how stages are picked and loaded. LevelTest.World wires the UI, the player,
 * the GameManager, the sky and one preset of each kind. NewLevel then makes an inactive level with
 * placeholder enemies. A test fills the fields it needs and only then calls SetActive(true),
 * because activation is what runs the level's own setup. Host.Step and Host.Run advance frames or
 * seconds so timed work can finish before the asserts. Static fields such as
 * StageManager.savedLastLevelPassed and StageInfo.instance are set directly by the tests that
 * depend on them.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;
using static GameSettings;
using static HyperCasual.Core.Settings;

namespace GameTests
{
    public abstract class LevelTest : EngineTest
    {
        protected GameManager gm; protected Player player; protected UIGame game;

        /// <summary>
        /// Creates a named object, optionally under a parent, and returns the requested component.
        /// GetComponent is tried first because every object already owns a Transform, so
        /// Add&lt;Transform&gt; must return that one rather than add a second.
        /// </summary>
        protected static T Add<T>(string name, Component parent = null) where T : Component
        {
            var g = new GameObject(name);
            // Uses Unity's bool conversion, so a null or destroyed parent leaves the object at the
            // scene root.
            if (parent) g.transform.SetParent(parent.transform);
            return g.GetComponent<T>() ?? g.AddComponent<T>();
        }

        /// <summary>
        /// Takes the first count names in this fixed order, so count 1 gives only "type" and count
        /// 5 gives all five. "type" gets the given value and every other entry gets 1.
        /// </summary>
        protected static EntityStats Stats(int count, float type)
        {
            var s = new EntityStats();
            foreach (var n in new[] { "type", "health", "coinAmount", "damage", "armor" }.Take(count))
                s.Add(new VariableData { name = n, variable = { value = n == "type" ? type : 1 } });
            return s;
        }

        /// <summary>
        /// Makes one generator per stat name, whose values keep their order. For example,
        /// Gen("health", 50, 100) holds two variables, 50 then 100.
        /// </summary>
        static VariableGenerate Gen(string name, params float[] values) =>
            new VariableGenerate { name = name, variableList = values.Select(x => new VariableData.Variable { value = x }).ToList() };

        // The game's managers, the player and the presets of level 0.
        protected void World()
        {
            // The UI comes first so the progress slider and the boss group exist before any level
            // is activated.
            var ui = Add<UIManager>("UI");
            ui.powerText = Add<TextMeshProUGUI>("Power", ui);
            game = ui.gameModule = Add<UIGame>("Game", ui);
            game.progressSlider = Add<Slider>("Slider", game);
            (game.bossSliderGroup = Add<CanvasGroup>("Boss", game)).alpha = 0;
            player = Add<Player>("Player");
            // The hidden model is the player's first child. The setup test checks GetChild(0) for
            // activation, so this must remain the first child added.
            Add<Transform>("Model", player).gameObject.SetActive(false);
            player.controller = Add<PlayerController>("Controller", player);
            player.anim = Add<Animator>("Anim", player);
            player.raycastObject = new GameObject();
            var golem = player.weaponGolem = Add<WeaponGolemInfo>("Golem", player);
            golem.damageText = Add<Text>("D", golem); golem.cooldownText = Add<Text>("C", golem);
            var drone = player.drone = Add<Drone>("Drone", player);
            // The gun sits on the drone's own object so player.drone.gun can be read even while
            // the drone is inactive.
            drone.gameObject.SetActive(false); drone.gun = drone.gameObject.AddComponent<GunBehaviour>();
            gm = Add<GameManager>("GameManager");
            gm.Player = player; gm.MainCamera = Add<Camera>("Camera"); gm.BackgroundMaterial = new Material();
            // This is one of the inputs behind the enemy health values the setup test expects.
            gm.DifficultyValue.enemyHealthPercent = 50;
            var sky = (Add<DynamicSky>("Sky").dynamicAtmosphere = new GameObject("Atmosphere")).transform;
            // Three hidden star groups, Stars0 to Stars2, sit under Atmosphere. The background
            // preset's starIndex 2 is matched in the setup test by finding "Atmosphere/Stars2".
            for (int i = 0; i < 3; i++) Add<Transform>("Stars" + i, sky).gameObject.SetActive(false);
            Add<TanksMPGameManager>("Tanks");
            var data = Add<StageManager>("Stages").Data = ScriptableObject.CreateInstance<StagesData>();
            // A single enemy preset: the standard list holds Grunt (speed 4) and the big list
            // holds Brute (speed 6). The setup test expects a classic placeholder to become Grunt
            // and a big one to become Brute.
            data.levelEnemyPresets.Add(new EnemyPreset
            {
                standartEnemies = new List<GameObject> { EnemyPrefab("Grunt", 4) }, bigEnemies = new List<GameObject> { EnemyPrefab("Brute", 6) },
                entitySettings = new EntitySettings { levelEnemyTier = 1, variablesGenerate = { Gen("type", 0, 1), Gen("health", 50, 100), Gen("coinAmount", 3, 7.6f), Gen("damage", 5, 9) } }
            });
            // The same hostage prefab serves as both male and female, so either choice yields a
            // clone named "Hostage(Clone)".
            var h = Host.NewPrefab("Hostage").AddComponent<Hostage>();
            h.anim = Add<Animator>("Anim", h); h.raycastObject = new GameObject();
            data.levelHostagePresets.Add(new HostagePreset { maleHostage = h.gameObject, femaleHostage = h.gameObject });
            data.levelBackgroundPresets.Add(new BackgroundPreset { backgroundColor = new Color(1, 0, 0, 1), starIndex = 2 });
        }

        /// <summary>
        /// An enemy prefab with three children: a gun, a kinematic-checked bullet Rigidbody tagged
        /// "bullet", and a Canvas. The setup test expects each speed to be copied to the
        /// NavMeshAgent.
        /// </summary>
        static GameObject EnemyPrefab(string name, float speed)
        {
            var e = Body(Host.NewPrefab(name).AddComponent<Enemy>());
            e.speed = speed;
            Add<GunBehaviour>("Gun", e); Add<Rigidbody>("Bullet", e).tag = "bullet"; Add<Canvas>("Canvas", e);
            return e.gameObject;
        }

        /// <summary>
        /// Adds the parts that placeholders and prefabs both need: agent, Rigidbody, animator, icon
        /// and raycast object.
        /// </summary>
        static Enemy Body(Enemy e)
        {
            e.gameObject.AddComponent<NavMeshAgent>(); e.gameObject.AddComponent<Rigidbody>();
            e.animator = e.gameObject.AddComponent<Animator>(); e.icon = new GameObject(); e.raycastObject = new GameObject();
            return e;
        }

        // Held inactive by the scene until set up; placeholder enemies are its children.
        protected Level NewLevel(params EntityStats[] enemies)
        {
            // Kept inactive so the level's setup waits until the test has added hostages or set
            // stageType.
            var g = new GameObject("Level1"); g.SetActive(false);
            var l = g.AddComponent<Level>();
            l.hostages = new List<GameObject>(); l.hostagePoints = new List<GameObject>(); l.allEnemies = new List<Enemy>();
            // Each stats becomes a placeholder child of the level, in argument order.
            foreach (var s in enemies) Body(Add<Enemy>("Placeholder", l)).stats = s;
            // Tests read level.allEnemies before activation, for example allEnemies[0], so this
            // call must gather the placeholder children into it.
            l.GetAllEnemiesStage();
            return l;
        }
    }

    public class LevelSetUpTests : LevelTest
    {
        [Fact]
        public void AwakeReplacesPlaceholdersFromThePresetsAndReleasesThePlayer()
        {
            World();
            var level = NewLevel(Stats(enemyTypeClassic, 0), Stats(enemyTypeBig, 1));
            var spot = Add<Transform>("Spot", level); spot.position = new Vector3(4, 0, 0);
            level.hostages.Add(spot.gameObject); level.hostagePoints.Add(new GameObject());
            // The list is copied before activation because setup replaces the contents of
            // allEnemies.
            var placeholders = level.allEnemies.ToList();
            level.gameObject.SetActive(true);
            Host.Step();
            // The lambda relies on Unity's null check, so the assert passes only if every
            // placeholder has been destroyed.
            Assert.DoesNotContain(placeholders, p => p);
            var made = level.GetComponentsInChildren<Enemy>();
            // Clone order follows placeholder order: classic first, big second.
            Assert.Equal(new[] { "Grunt(Clone)", "Brute(Clone)" }, made.Select(e => e.name));
            Assert.Equal(made, level.allEnemies);
            foreach (var e in made)
            {
                // Both enemies share the same expected health, coin and damage values. Only agent
                // speed differs, following each prefab's speed of 4 or 6.
                Assert.Equal((100f, 150f, 8, 9f, e.speed), (e.health, e.maxHealth, e.givenCoin, e.damage, e.agent.speed));
                var rb = e.GetComponent<Rigidbody>();
                Assert.True(!e.GetComponentInChildren<GunBehaviour>().infinityAmmo && e.GetComponentInChildren<Canvas>().worldCamera == gm.MainCamera);
                Assert.True(!rb.isKinematic && rb.mass == 2 && e.transform.Find("Bullet").GetComponent<Rigidbody>().isKinematic);
            }
            // The hostage clone is expected to take the place and position (4, 0, 0) of the spot
            // object.
            Assert.Equal(("Hostage(Clone)", spot.position), (level.hostages[0].name, level.hostages[0].transform.position));
            Assert.Equal(new Color(1, 0, 0, 1), gm.BackgroundMaterial.color);
            Assert.True(GameObject.Find("Atmosphere/Stars2") && player.transform.GetChild(0).gameObject.activeSelf);
            Assert.True(player.playerIsReady && player.drone.gun.autoAim && !player.drone.gun.blockFire);
        }

        [Fact]
        public void ADeadPlayerForcesEveryoneFrozen()
        {
            World();
            player.dead = true;
            var level = NewLevel(Stats(enemyTypeClassic, 0));
            var e = level.allEnemies[0];
            // There is no Host.Step here, so the frozen state must already hold right after
            // activation.
            level.gameObject.SetActive(true);
            Assert.False(player.playerIsReady || player.controller.enabled || player.drone.gun.autoAim);
            Assert.True(player.drone.gun.blockFire && e.agent.isStopped && e.animator.lastTrigger == "Idle");
        }

        [Fact]
        public void WithoutAPlayerAwakeStillSetsUpTheLevel()
        {
            World();
            gm.Player = null;
            var level = NewLevel(Stats(enemyTypeClassic, 0));
            level.gameObject.SetActive(true);
            Assert.Equal(new Color(1, 0, 0, 1), gm.BackgroundMaterial.color);
            Assert.Equal("Grunt(Clone)", level.allEnemies[0].name);
        }
    }

    public class LevelProgressTests : LevelTest
    {
        [Theory]
        [InlineData(Level.StageType.DefaultStage, 0)]
        [InlineData(Level.StageType.BossStage, 1)]
        public void KillMovesTheLevelSlider(Level.StageType type, float bossAlpha)
        {
            World();
            // Four enemies: one kill leaves three and gives progress 1 / 4 = 0.25.
            var level = NewLevel(Enumerable.Repeat(Stats(enemyTypeClassic, 0), 4).ToArray());
            level.stageType = type;
            level.gameObject.SetActive(true);
            var e = level.allEnemies[1];
            // The enemy is registered as in battle so the test can see that removal also drops it
            // from the player's battle list.
            player.enemyInBattle.Add(e.gameObject);
            level.RemoveEnemyData(e);
            Host.Run(0.5f);
            Assert.Empty(player.enemyInBattle);
            Assert.Equal((3, 1, 0.25f, bossAlpha), (level.allEnemies.Count, level.countKillEnemy, level.currentLevelProgress, game.bossSliderGroup.alpha));
            // Three-decimal precision allows for the slider's value being reached by an animated
            // move.
            Assert.Equal(0.25f, game.progressSlider.value, 3);
        }
    }

    public class LevelRouteTests : LevelTest
    {
        /// <summary>
        /// Each waypoint gets an empty enemy list. Type 0 is the enum's default value.
        /// </summary>
        static Waypoint Point(string name, Component parent, Waypoint.Type type = 0)
        {
            var w = Add<Waypoint>(name, parent);
            w.type = type; w.enemiesList = new List<Collider>();
            return w;
        }

        /// <summary>
        /// A collider at x on layer 9, tagged "enemy" by default. The AssignClosestEnemies test
        /// breaks one of these conditions at a time.
        /// </summary>
        static Collider Foe(string name, float x, int layer = 9, string tag = "enemy")
        {
            var c = Add<SphereCollider>(name); c.transform.position = new Vector3(x, 0, 0);
            c.gameObject.layer = layer; c.tag = tag;
            return c;
        }

        [Fact]
        public void StartSplicesEnemyStopsAndWalksTheRouteToTheFinish()
        {
            World();
            // Registering layer 9 under the name "Enemy" lets name-based lookups of that layer
            // resolve to the layer Foe uses.
            Host.RegisterLayer(9, "Enemy");
            var level = NewLevel();
            var parent = Add<Transform>("Level1", Add<Transform>("--Waypoints"));
            var w = level.waypoints = new[] { "W0", "W1", "W2", "W3", "F" }.Select(n => Point(n, parent, n == "F" ? Waypoint.Type.Finish : 0)).ToList();
            // The trigger from W1 to W3 is what produces the "lookW3" entry, and the
            // first-on-platform flag on W3 produces "platform".
            w[3].isFirstWaypointOnFinishPlatform = true; w[1].trigger = true; w[1].triggerWaypoint = w[3]; w[0].delayLook = 0.2f;
            var info = Add<StageInfo>("Stage");
            info.waypointPatern = new[] { 0, 2 }.Select(i => new StageInfo.WaypointPatern { waypointId = i }).ToList();
            var e1 = Point("E1", info, Waypoint.Type.Enemy); Point("E2", info, Waypoint.Type.Enemy);
            // The foe at x 52 is 2 units from E1, inside its radius 3. The walk halts at E1 ("W0
            // E1 ") until RemoveFromWaypoint takes the foe out.
            e1.transform.position = new Vector3(50, 0, 0); e1.raduis = 3;
            var foe = Foe("Foe", 52);
            Add<LevelSettings>("Settings").currentLevel = level;
            var wm = Add<WaypointsManager>("Manager");
            wm.waypoints = new List<Waypoint>(); wm.waypointsEnemies = new List<Waypoint>();
            // The events append to this string in firing order, so the asserts check both which
            // events fired and their sequence.
            var seen = "";
            wm.OnWaypointTrigger += p => seen += p.name + " ";
            wm.LookWaypointTrigger += p => seen += "look" + p.name + " ";
            wm.OnWaypointFirstOnFinishPlatform += p => seen += "platform ";
            wm.OnWaypointFinish += p => seen += "end";
            level.gameObject.SetActive(true);
            Host.Run(1);
            Assert.Equal("W0 E1 W1 E2 W2 W3 F", string.Join(" ", wm.waypoints.Select(p => p.name)));
            Assert.Equal("W0 E1 ", seen);
            e1.RemoveFromWaypoint(foe);
            Host.Run(1);
            Assert.Equal("W0 E1 lookW3 W1 E2 W2 W3 platform F end", seen);
            Assert.True(e1.enemiesDone && w.All(p => p.isDone) && !wm.onMove);
            // Even after the route ends, asking for the next waypoint is expected to stay on the
            // finish point w[4].
            wm.GetNextWaypoint();
            Assert.Same(w[4], wm.currentWaypoint);
        }

        [Fact]
        public void WithoutStageInfoTheRouteStillWalksToTheFinish()
        {
            World();
            // The static instance is cleared so this test runs with no StageInfo at all.
            StageInfo.instance = null;
            var level = NewLevel();
            var parent = Add<Transform>("Level1", Add<Transform>("--Waypoints"));
            var w = level.waypoints = new[] { "W0", "W1", "F" }.Select(n => Point(n, parent, n == "F" ? Waypoint.Type.Finish : 0)).ToList();
            Add<LevelSettings>("Settings").currentLevel = level;
            var wm = Add<WaypointsManager>("Manager");
            wm.waypoints = new List<Waypoint>(); wm.waypointsEnemies = new List<Waypoint>();
            level.gameObject.SetActive(true);
            Host.Run(1);
            Assert.True(w.All(p => p.isDone));
        }

        [Fact]
        public void AssignClosestEnemiesKeepsTaggedEnemyLayerCollidersAndAddsThoseInBattle()
        {
            World();
            Host.RegisterLayer(9, "Enemy");
            // The stop sits at the origin with radius 5. Near (x 2) passes. Untagged and
            // OtherLayer each fail one filter, and Far (x 9) lies outside. Fighting (x 20) is
            // outside the radius but comes in through enemyInBattle, while enemiesCount is
            // expected to stay 1.
            var stop = Point("Stop", null); stop.raduis = 5;
            Foe("Near", 2); Foe("Untagged", 2, tag: "Untagged"); Foe("OtherLayer", 2, 0); Foe("Far", 9);
            player.enemyInBattle.Add(Foe("Fighting", 20).gameObject);
            stop.AssignClosestEnemies();
            Assert.Equal(new[] { "Near", "Fighting" }, stop.enemiesList.Select(c => c.name));
            Assert.Equal(1, stop.enemiesCount);
        }
    }

    public class LevelStageTests : LevelTest
    {
        StageManager Manager(StageManager.OutType outType, int saved)
        {
            // This is a static field, so it is set here for each test before the manager is
            // created.
            StageManager.savedLastLevelPassed = saved;
            var sm = Add<StageManager>("Stages");
            sm.outType = outType; sm.currentStageData = new StageManager.StageData();
            sm.backgrounds = new[] { new GameObject(), new GameObject(), new GameObject() };
            // Three packs: tutorial "Meta" with 1 stage, City with 3 and Beach with 2. Paths are
            // numbered from 1, such as "Stages/City/3".
            sm.stagesPacks = new[] { (LocationType.tutorial, "Meta", 1), (LocationType.City, "City", 3), (LocationType.Beach, "Beach", 2) }.Select(p => new StageManager.StagesPackData
            {
                locationType = p.Item1,
                stageData = Enumerable.Range(1, p.Item3).Select(i => new StageManager.StageData { path = "Stages/" + p.Item2 + "/" + i }).ToArray()
            }).ToArray();
            // Substring(7) drops the seven characters of "Stages/", so the prefab for
            // "Stages/City/3" is named "City/3" and its clone "City/3(Clone)". MainMeta is
            // registered in addition to the pack stages.
            foreach (var p in sm.stagesPacks.SelectMany(p => p.stageData).Select(d => d.path).Append("Stages/Meta/MainMeta"))
                Host.RegisterResource(p, Host.NewPrefab(p.Substring(7)).AddComponent<Stage>().gameObject);
            return sm;
        }

        [Fact]
        public void InitializeLoadsThePacksStageAndShowsItsBackground()
        {
            var sm = Manager(StageManager.OutType.Repeat, 10);
            sm.Initialize(5, 1, 20);
            // The loaded stage and the only active background both come from pack 1, City.
            Assert.Equal(("City/3(Clone)", new Vector3(0, -2, 0)), (sm.currentStage.name, sm.currentStage.transform.position));
            Assert.Equal(new[] { false, true, false }, sm.backgrounds.Select(b => b.activeSelf));
            Assert.Equal(4, sm.allStagesCount);
        }

        [Fact]
        public void MixPicksAnyStagePackZeroTheMainMetaAndAvailableIdsTheFoldersLast()
        {
            var sm = Manager(StageManager.OutType.Mix, 0);
            // Forty calls on pack 1 under Mix must produce exactly three distinct names, matching
            // City's three stages.
            Assert.Equal(3, Enumerable.Range(0, 40).Select(i => { sm.Initialize(i, 1, 20); return sm.currentStage.name; }).Distinct().Count());
            sm.Initialize(0, 0, 20);
            Assert.Equal("Meta/MainMeta(Clone)", sm.currentStage.name);
            // With available ids {0} on pack 2, Beach, the expected stage is Beach/2, the last in
            // that folder.
            sm.Initialize(1, 2, 20, new[] { 0 });
            Assert.Equal("Beach/2(Clone)", sm.currentStage.name);
        }
    }
}
