/*
 * Builds trap scenes from bare GameObjects and checks how traps are triggered, fired from a
 * button, and what each trap kind does to its own parts, to enemies and to players over time.
 * TrapScene's Make creates each object inactive, lets a callback assign fields, then activates it,
 * so components wake with their references set; the other builders use it to assemble audio,
 * player, enemy, press and spike objects with the parts those components read. Tests advance the
 * host clock with Step and Run and compare positions, velocities, flags, time scale and destroyed
 * objects at chosen times.
 */
using System;
using System.Collections.Generic;
using MoreMountains.NiceVibrations;
using Rooftop.Data;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using static UnityEngine.Host;

namespace GameTests
{
    /// <summary>
    /// Shared scene builders; each one returns an awake component with the parts the trap code
    /// reads.
    /// </summary>
    public abstract class TrapScene : EngineTest
    {
        // Made inactive, filled as the scene holds it, then woken.
        protected static T Make<T>(string name, Transform parent = null, Action<T> set = null) where T : Component
        {
            var go = new GameObject(name);
            go.SetActive(false);
            // A null parent leaves the object at the scene root.
            go.transform.SetParent(parent);
            T c = go.AddComponent<T>();
            set?.Invoke(c);
            go.SetActive(true);
            return c;
        }

        /// <summary>
        /// Bare child used as a trap part; on false leaves it inactive, as with the fans' direction
        /// markers.
        /// </summary>
        protected static Transform Kid(string name, Transform parent, bool on = true)
        {
            var t = new GameObject(name).transform;
            t.SetParent(parent);
            t.gameObject.SetActive(on);
            return t;
        }

        /// <summary>
        /// Music plays on a separate source, effects on one on the manager itself; the single 2 s
        /// clip is named trap, the key PlayTrapClip is called with.
        /// </summary>
        protected static AudioManager Audio() => Make<AudioManager>("Audio", null, a =>
            (a.staticSource, a.sfxSource, a.sounds) = (Make<AudioSource>("Music"), a.gameObject.AddComponent<AudioSource>(), new List<AudioClip> { new AudioClip("trap", 2f) }));

        /// <summary>
        /// superPower puts the state machine in ODMineState after the player has woken.
        /// </summary>
        protected static PlayerManager PlayerObj(bool superPower = false)
        {
            var p = Make<PlayerManager>("Player", null, m =>
            {
                var go = m.gameObject;
                (m.sPContainer, m.playerSPSecondMode, m.playerDash) = (go.AddComponent<SPContainer>(), go.AddComponent<PlayerSPSecondMode>(), go.AddComponent<PlayerDash>());
                (m.AnimationController = go.AddComponent<AnimationController>()).animator = go.AddComponent<Animator>();
                // The FloorFan test finds this prefab's clone as Block(Clone) when a super-powered
                // player absorbs a hit.
                m.playerSPSecondMode.blockEffect = NewPrefab("Block");
                go.AddComponent<Rigidbody>();
            });
            p.tag = "Player";
            if (superPower) p.sPContainer.StateMachine.RequestStateChange<ODMineState>();
            return p;
        }

        /// <summary>
        /// Each call also creates UI, reference and AI objects; ReferenceManager gets ten empty
        /// slots.
        /// </summary>
        protected static Enemy EnemyObj()
        {
            Make<UIManager>("UI", null, u => u.powerText = Make<TextMeshProUGUI>("Power"));
            Make<ReferenceManager>("Refs", null, r => r.slot = Array.ConvertAll(new int[10], i => new GameObject("Slot")));
            Make<AIBehaviour>("AI");
            var e = Make<Enemy>("Enemy", null, e =>
            {
                var go = e.gameObject;
                // The effect tests read agent, charController and movement from these components
                // to see them stopped or disabled.
                foreach (var t in new[] { typeof(Rigidbody), typeof(NavMeshAgent), typeof(CharacterController), typeof(MovementStages) }) go.AddComponent(t);
                (e.AI, e.animator, e.icon, e.body) = (go.AddComponent<AI>(), go.AddComponent<Animator>(), new GameObject("Icon"), Kid("Body", e.transform).gameObject);
                // Traps push the enemy through this body Rigidbody.
                e.rgForce = e.body.AddComponent<Rigidbody>();
            });
            e.tag = "Enemy";
            return e;
        }

        /// <summary>
        /// Plate travels to offset 2 in 0.2 s, returns in 0.5 s, and pushes with force 10.
        /// </summary>
        protected static PressTrap Press() => Make<PressTrap>("Press", null, t =>
            (t.press, t.collider, t.offset, t.timeMoveForward, t.timeMoveBack, t.force) = (Kid("Plate", t.transform), t.gameObject.AddComponent<BoxCollider>(), 2f, 0.2f, 0.5f, 10f));

        /// <summary>
        /// Blade waits 0.1 s, rises over 0.2 s; oneUse sets onlyOneUse.
        /// </summary>
        protected static SpikeTrap Spike(Transform parent, bool oneUse) => Make<SpikeTrap>("Spike", parent, s =>
            (s.spike, s.timeUp, s.delayUp, s.onlyOneUse) = (Kid("Blade", s.transform).gameObject, 0.2f, 0.1f, oneUse));
    }

    public class TrapTriggerTests : TrapScene
    {
        /// <summary>
        /// The mask 1 &lt;&lt; 8 is 256, so layer 8 fires and layer 9 does not; a Player always
        /// fires, and an Enemy on layer 20 fires as well.
        /// </summary>
        [Theory]
        [InlineData("Player", 0, true)]
        [InlineData("Enemy", 20, true)]
        [InlineData("Enemy", 8, true)]
        [InlineData("Enemy", 9, false)]
        public void PlayerOrTriggerLayer_ActivatesTheTrap(string tag, int layer, bool fires)
        {
            var press = Press();
            var t = Make<TrapTrigger>("Trigger", null, x => (x.currentTrap, x.layerTrigger) = (press, 1 << 8));
            var other = Make<BoxCollider>("Other");
            (other.tag, other.gameObject.layer) = (tag, layer);
            t.gameObject.SendMessage("OnTriggerEnter", other);
            // Enemies are also sent through collision, so either path may fire the trap.
            if (tag != "Player") t.gameObject.SendMessage("OnCollisionEnter", new Collision(other));
            Assert.Equal(fires, press.isActive);
        }
    }

    public class TrapActivatorTests : TrapScene
    {
        TrapActivator act;
        Transform cam;
        AudioSource music;

        void Scene(bool effects = true, bool canRepeat = false)
        {
            // Tagged Settings; effects decides whether StartShake moves the camera.
            Make<Settings>("Settings", null, s => s.effects = effects).tag = "Settings";
            cam = Make<CameraHolderWithCollider>("Camera").transform;
            music = Audio().staticSource;
            act = Make<TrapActivator>("Button", null, a =>
            {
                // The button starts at local y 1; pressing sinks it to zero.
                a.transform.localPosition = Vector3.up;
                (a.pressedTime, a.canRepeat, a.endMaterial) = (0.1f, canRepeat, new Material());
                (a.button, a.parentTraps) = (a.gameObject.AddComponent<MeshRenderer>(), Kid("Traps", null));
            });
        }

        /// <summary>
        /// endMaterial is swapped in at once; at 0.04 s the blade has not moved and music pitch is
        /// lowered; by 0.4 s the button sits at zero and the blade ended at y -0.5.
        /// </summary>
        [Fact]
        public void ActivateTraps_PressesButtonAndFiresTrapsLater()
        {
            Scene();
            var blade = Spike(act.parentTraps, true).spike.transform;
            // One step lets the activator and its traps run their startup before the press.
            Step();
            act.ActivateTraps();
            Assert.Same(act.endMaterial, act.button.sharedMaterial);
            Run(0.04f);
            Assert.True(blade.localPosition.y == 0f && music.pitch < 1f);
            Run(0.36f);
            Assert.True(act.transform.localPosition == Vector3.zero && blade.localPosition.y == -0.5f);
            act.DisableButton();
            Assert.Equal(Vector3.up, act.transform.localPosition);
            act.EnableButton();
            Assert.Equal(Vector3.zero, act.transform.localPosition);
        }

        /// <summary>
        /// After three presses 0.1 s apart, a one-use button keeps no traps and a repeatable one
        /// keeps only the reusable spike.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void OneUseButtonClearsTraps_RepeatableKeepsReusable(bool canRepeat)
        {
            Scene(canRepeat: canRepeat);
            var reusable = Spike(act.parentTraps, false);
            Spike(act.parentTraps, true);
            Step();
            for (int press = 0; press < 3; press++) { act.ActivateTraps(); Run(0.1f); }
            Assert.Equal(canRepeat ? new List<Trap> { reusable } : new List<Trap>(), act.traps);
        }

        /// <summary>
        /// Slowing to 0.2 for 0.5 s: over 200 steps the lowest timeScale falls between 0.19 and
        /// 0.3, and it ends back at 1 to three decimals.
        /// </summary>
        [Fact]
        public void StartSlowmotion_TimeScaleDipsAndReturns()
        {
            Scene();
            act.StartSlowmotion(0.2f, 0.5f, true);
            float min = 1f;
            for (int i = 0; i < 200; i++) { Step(); min = Mathf.Min(min, Time.timeScale); }
            Assert.InRange(min, 0.19f, 0.3f);
            Assert.Equal(1f, Time.timeScale, 3);
        }

        /// <summary>
        /// StartShake first zeroes the camera's local position; the camera moves only when effects
        /// is on and is back at zero 0.7 s later.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void StartShake_ResetsCamera_ShakesOnlyWithEffects(bool effects)
        {
            Scene(effects);
            Step();
            cam.localPosition = Vector3.one;
            act.StartShake(1f, 0.5f);
            Assert.Equal(Vector3.zero, cam.localPosition);
            Run(0.2f);
            Assert.Equal(effects, cam.localPosition != Vector3.zero);
            Run(0.5f);
            Assert.Equal(Vector3.zero, cam.localPosition);
        }

        /// <summary>
        /// PlayTrapClip plays the clip, vibrates with HeavyImpact and lowers music volume partway
        /// by 2.5 s. A second call 7 s later, followed by fade and pitch calls, is expected not to
        /// vibrate again and to leave the sfx stopped and music volume and pitch at 1 after 0.5 s.
        /// </summary>
        [Fact]
        public void PlayTrapClip_FadesMusicPlaysClipVibrates_ClipFadeAndPitchActOnce()
        {
            Scene();
            act.PlayTrapClip("trap");
            act.UsePitch(0.5f, 0f);
            Assert.True(AudioManager.instance.sfxSource.isPlaying && MMVibrationManager.LastHaptic == MoreMountains.NiceVibrations.HapticTypes.HeavyImpact);
            Run(2.5f);
            Assert.InRange(music.volume, 0.1f, 0.9f);
            Run(4.5f);
            act.PlayTrapClip("trap");
            act.FadeSoundOut(1f, 0f);
            act.UsePitch(0.5f, 0f);
            Run(0.5f);
            Assert.True(MMVibrationManager.HapticCount == 1 && !AudioManager.instance.sfxSource.isPlaying);
            Assert.True(music.volume == 1f && music.pitch == 1f);
        }
    }

    public class TrapKindTests : TrapScene
    {
        /// <summary>
        /// Sets the main module's duration; Fire's smoke lasts 2 s, its flame 1 s.
        /// </summary>
        static ParticleSystem Fx(Transform parent, string name = "FX", float duration = 1f)
        {
            var ps = Make<ParticleSystem>(name, parent);
            var main = ps.main;
            main.duration = duration;
            return ps;
        }

        /// <summary>
        /// Trigger slides over 1 s; isOnePlay decides whether the trap is destroyed after firing.
        /// </summary>
        static FireTrap Fire(bool onePlay) => Make<FireTrap>("Fire", null, f =>
            (f.trapTrigger, f.FX, f.timeMoveTrigger, f.duration, f.isOnePlay) =
            (Kid("Trigger", f.transform), new List<ParticleSystem> { Fx(f.transform, "Fire_FX"), Fx(f.transform, "Smoke", 2f) }, 1f, 1f, onePlay));

        static FanTrap Fan() => Make<FanTrap>("Fan", null, f =>
        {
            (f.bodyPropeller, f.propeller, f.triggerTrap) = (Kid("Body", f.transform), Kid("Propeller", f.transform), Kid("Trigger", f.transform));
            (f.directionForce, f.FX) = (Kid("Dir", f.transform, false), Fx(f.transform));
            f.gameObject.AddComponent<BoxCollider>();
            (f.timeTriggerCollMove, f.delayDeadEnemy, f.angleRotateOffset, f.angleRotateSpeed, f.duration, f.timeRotate360, f.forceToTarget) = (0.5f, 0.5f, 1f, 1f, 1f, 360f, 10f);
        });

        /// <summary>
        /// forceUpMin equals forceUpMax, so the throw speed is fixed at 5, which the FloorFan test
        /// reads back.
        /// </summary>
        static FloorFanTrap FloorFan() => Make<FloorFanTrap>("FloorFan", null, f =>
        {
            (f.propeller, f.triggerTrap, f.directionForce, f.FX) = (Kid("Propeller", f.transform), Kid("Trigger", f.transform), Kid("Dir", f.transform, false), Fx(f.transform));
            f.gameObject.AddComponent<BoxCollider>();
            (f.timeRotate360, f.forceUpMin, f.forceUpMax, f.delayIsFly, f.delayKillSpaceMode) = (360f, 5f, 5f, 0.2f, 1f);
        });

        /// <summary>
        /// forceToTarget 4 is the speed the pendulum gives a super-powered player along z.
        /// </summary>
        static PendulumTrap Pendulum() => Make<PendulumTrap>("Pendulum", null, t =>
        {
            (t.mainBlock, t.directionForce, t.forceToTarget) = (Kid("Block", t.transform), Kid("Dir", t.transform), 4f);
            t.ball = Make<Rigidbody>("Ball", t.mainBlock, b => b.gameObject.AddComponent<BoxCollider>());
        });

        /// <summary>
        /// Fires eight traps in one step and samples them: at 0.08 s the blade is still down, by
        /// 0.7 s it ended at -0.5 and the plate reached x 2; by 1.22 s the plate is back with its
        /// collider on.
        /// </summary>
        [Fact]
        public void EachTrap_ActivateTrap_RunsItsMotion()
        {
            var (fire, fan, ff, pd, pr, sp) = (Fire(true), Fan(), FloorFan(), Pendulum(), Press(), Spike(null, true));
            var blade = sp.spike.transform;
            var floors = Array.ConvertAll(new[] { false, true }, one => Make<FallFloorTrap>("Floor", null, f =>
                (f.onlyOneUse, f.platforms) = (one, new List<Rigidbody> { Make<Rigidbody>("Tile", f.transform, r => r.useGravity = false) })));
            // The pendulum starts swung to z 270 before activation.
            Assert.Equal(270f, pd.mainBlock.eulerAngles.z, 2);
            Step();
            foreach (Trap t in new Trap[] { fire, fan, ff, pd, pr, sp, floors[0], floors[1] }) t.ActivateTrap();
            Assert.True(fire.FX[0].isPlaying && fire.FX[1].isPlaying && fan.FX.isPlaying && ff.FX.isPlaying);
            Assert.True(pd.ball.GetComponent<BoxCollider>().isTrigger && !pr.collider.enabled && floors[1].platforms[0].useGravity);
            Run(0.08f);
            Assert.Equal(0f, blade.localPosition.y);
            Run(0.12f);
            Assert.True(blade.localPosition.y > 0f);
            Run(0.5f);
            Assert.True(blade.localPosition.y == -0.5f && Mathf.Abs(pr.press.localPosition.x - 2f) < 1e-3f);
            Assert.True(fan.GetComponent<BoxCollider>().isTrigger && ff.GetComponent<BoxCollider>().isTrigger);
            Assert.True(fan.propeller.eulerAngles.y > 0f && ff.propeller.eulerAngles.y > 0f);
            Assert.NotEqual(270f, pd.mainBlock.eulerAngles.z, 0);
            Run(0.52f);
            Assert.True(pr.press.localPosition.x == 0f && pr.collider.enabled);
            Run(0.8f);
            // The one-play fire trap is destroyed about 2 s in; the pendulum ball lasts longer.
            Assert.True(fire == null && pd.ball != null);
            Run(5f);
            // After 5 s more the ball and the first floor's tile are destroyed, while the
            // onlyOneUse floor keeps its tile.
            Assert.True(pd.ball == null && floors[0].platforms[0] == null && floors[1].platforms[0] != null);
        }

        /// <summary>
        /// Fire moves its first FX onto the enemy body and hides the second; the fan parents the
        /// enemy to its trigger and pushes it at 10 along z by 0.52 s. Every enemy is stopped and
        /// destroyed by about 2 s.
        /// </summary>
        [Fact]
        public void EachTrap_TriggerEffect_OnEnemies()
        {
            Audio();
            var (fire, fan) = (Fire(true), Fan());
            var es = new[] { EnemyObj(), EnemyObj(), EnemyObj(), EnemyObj() };
            // Started high so the press result shows y set to 0.5 while x and z are kept.
            es[1].transform.position = new Vector3(1, 3, 1);
            fire.TriggerEffect(es[0].gameObject);
            Press().TriggerEffect(es[1].gameObject);
            Spike(null, true).TriggerEffect(es[2].gameObject);
            fan.TriggerEffect(es[3].gameObject);
            Assert.True(fire.FX[0].transform.parent == es[0].body.transform && !fire.FX[1].gameObject.activeSelf);
            Assert.True(es[1].body.transform.position == new Vector3(1, 0.5f, 1) && es[1].body.GetComponent<Animator>() != null);
            // Pushed down at the press force of 10.
            Assert.Equal(-10f, es[1].rgForce.velocity.y, 3);
            Assert.Same(fan.triggerTrap, es[3].transform.parent);
            var poses = new[] { "IstakoFire", "IstakoPress", "IstakoSpike" };
            for (int i = 0; i < 3; i++) Assert.True(es[i].animator.GetBool(poses[i]) && !es[i].agent.enabled);
            Assert.True(Array.TrueForAll(es, e => e.agent.isStopped && !e.charController.enabled && !e.movement.enabled));
            Run(0.52f);
            Assert.Equal(10f, es[3].rgForce.velocity.z, 3);
            Run(1.5f);
            Assert.True(Array.TrueForAll(es, e => e == null));
        }

        /// <summary>
        /// Fire and fan parent the player to their trigger; the pendulum gives a super-powered
        /// player healingDefence and speed 4 along z; press returns one to NormalState with the
        /// Lose trigger; the weight keeps super power until healingDefence is set, then ends it.
        /// </summary>
        [Fact]
        public void EachTrap_TriggerEffect_OnPlayers()
        {
            var ps = new[] { PlayerObj(), PlayerObj(), PlayerObj(true), PlayerObj(true), PlayerObj(true) };
            var (fire, fan, w) = (Fire(true), Fan(), Make<WeightTrap>("Weight"));
            fire.TriggerEffect(ps[0].gameObject);
            fan.TriggerEffect(ps[1].gameObject);
            Pendulum().TriggerEffect(ps[2].gameObject);
            Press().TriggerEffect(ps[3].gameObject);
            w.TriggerEffect(ps[4].gameObject);
            Assert.True(ps[0].transform.parent == fire.trapTrigger && ps[1].transform.parent == fan.triggerTrap);
            Assert.True(ps[1].GetComponent<Rigidbody>().velocity.z > 0f && ps[2].playerSPSecondMode.healingDefence);
            Assert.Equal(4f, ps[2].GetComponent<Rigidbody>().velocity.z, 3);
            Assert.True(ps[3].sPContainer.StateMachine.currentState is NormalState && ps[3].AnimationController.animator.lastTrigger == "Lose");
            Assert.True(ps[4].sPContainer.StateMachine.IsInSuperPowerMode);
            ps[4].playerSPSecondMode.healingDefence = true;
            w.TriggerEffect(ps[4].gameObject);
            Assert.IsType<NormalState>(ps[4].sPContainer.StateMachine.currentState);
        }

        /// <summary>
        /// The first hit is absorbed: healingDefence set, super power kept, Block spawned, and the
        /// player unparented after 1 s. The second adds two dash inputs, dips time while holding
        /// the player kinematic at the fan under the propeller, then after 3 s restores time and
        /// throws at 5.
        /// </summary>
        [Fact]
        public void FloorFanTrap_LiftsAndThrowsInSlowMotion_SuperPowerAbsorbsOnce()
        {
            Make<GameStatesService>("States");
            var fan = FloorFan();
            fan.transform.position = Vector3.right;
            var p = PlayerObj(true);
            fan.TriggerEffect(p.gameObject);
            Assert.True(p.playerSPSecondMode.healingDefence && p.sPContainer.StateMachine.IsInSuperPowerMode && GameObject.Find("Block(Clone)"));
            Run(1f);
            Assert.Null(p.transform.parent);
            fan.TriggerEffect(p.gameObject);
            Assert.Equal(2, p.playerDash.myInputProvider.inputs.Count);
            float min = 1f;
            for (int i = 0; i < 40; i++) { Step(); min = Mathf.Min(min, Time.timeScale); }
            var rb = p.GetComponent<Rigidbody>();
            Assert.True(min < 1f && rb.isKinematic && p.transform.position == Vector3.right && p.transform.parent == fan.propeller);
            Run(3f);
            Assert.True(Time.timeScale == 1f && !rb.isKinematic);
            Assert.Equal(5f, rb.velocity.z, 3);
        }

        /// <summary>
        /// A reusable fire trap stops within 0.3 s with its trigger slid to x -1, back at 0 by 1.9
        /// s; two quick activations leave it inactive.
        /// </summary>
        [Fact]
        public void FireTrap_ToggleBurstsAndSlidesTrigger_SecondPressFlipsBack()
        {
            var fire = Fire(false);
            fire.ActivateTrap();
            Assert.True(fire.isActive && fire.FX[0].isPlaying);
            Run(0.3f);
            Assert.False(fire.isActive || fire.FX[0].isPlaying);
            Assert.Equal(-1f, fire.trapTrigger.localPosition.x, 3);
            Run(1.6f);
            Assert.Equal(0f, fire.trapTrigger.localPosition.x, 3);
            fire.ActivateTrap();
            fire.ActivateTrap();
            Assert.False(fire.isActive);
        }

        /// <summary>
        /// After a full 0.7 s stroke it fires again; disabling and re-enabling mid-stroke still
        /// lets a further activation start.
        /// </summary>
        [Fact]
        public void PressTrap_ReArmsAfterItsStroke_DisableMidStrokeUnlocks()
        {
            var pr = Press();
            pr.ActivateTrap();
            Run(1.3f);
            pr.ActivateTrap();
            Assert.False(pr.collider.enabled);
            pr.gameObject.SetActive(false);
            pr.gameObject.SetActive(true);
            pr.ActivateTrap();
            Assert.False(pr.collider.enabled);
        }

        /// <summary>
        /// The first bomb explodes on activation and pushes the crate along +x; with 0.5 s between
        /// bombs, samples every 0.26 s count 2, 2, 1, 1, 0 live.
        /// </summary>
        [Fact]
        public void BombsTrap_ExplodesBombsInOrderDelayApart()
        {
            var bt = Make<BombsTrap>("Bombs", null, b =>
            {
                (b.delayExplosion, b.bombs) = (0.5f, new List<ExplosionItem>());
                for (int i = 0; i < 3; i++)
                    b.bombs.Add(Make<ExplosionItem>("Bomb", b.transform, x =>
                    {
                        // Bombs sit at x 0, 3 and 6.
                        x.transform.position = new Vector3(i * 3, 0, 0);
                        (x.explosionEff, x.explosionRadius, x.explosionForce) = (NewPrefab("Boom"), 2f, 100f);
                    }));
            });
            var crate = Make<Rigidbody>("Crate", null, r => r.gameObject.AddComponent<BoxCollider>());
            crate.transform.position = Vector3.right;
            bt.ActivateTrap();
            Assert.True(crate.velocity.x > 0f && GameObject.Find("Boom(Clone)"));
            string live = "";
            for (int i = 0; i < 5; i++) { live += bt.bombs.FindAll(x => x.gameObject.activeSelf).Count; Run(0.26f); }
            Assert.Equal("22110", live);
        }

        /// <summary>
        /// Both hit paths set onKill, free the body and give a downward speed of (shell mass +
        /// force·deltaTime) / weight mass; if deltaTime were 0.02, that is (4 + 1) / 2 = 2.5.
        /// </summary>
        [Fact]
        public void WeightTrap_ShellHitsDropItWithTheShellsMass()
        {
            Step();
            var ws = Array.ConvertAll(new int[2], i => Make<WeightTrap>("Weight", null, t =>
            {
                (t.rg = t.gameObject.AddComponent<Rigidbody>()).mass = 2f;
                (t.rg.isKinematic, t.addForce, t.force) = (true, true, 50f);
            }));
            var shell = Make<Shell>("Shell", null, s => s.gameObject.AddComponent<Rigidbody>().mass = 4f);
            ws[0].TakeHit(ws[0].transform, shell);
            ws[1].TakeHitBuster(ws[1].transform, shell.gameObject, shell);
            foreach (var w in ws)
            {
                Assert.True(w.onKill && !w.rg.isKinematic);
                Assert.Equal(-(4f + 50f * Time.deltaTime) / 2f, w.rg.velocity.y, 3);
            }
        }
    }
}
