/*
 * Checks hostage rescue, helicopter transport, breakable glass, ragdolls and equipment on objects
 * assembled in code. RescueTest.Build sets a component's fields while its object is inactive and
 * then activates it, so activation-time setup sees a complete object. Each test class's
 * constructor builds the objects its tests share; RescueHostageTests, for example, creates a tank
 * game manager with four rescue points and a player tank with thirteen voice sources. Host.Step
 * and Host.Run advance frames and time so triggers, coroutines and delayed destroys happen before
 * the asserts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using GameTests;
using UnityEngine;
using Xunit;
using Obj = UnityEngine.Object;

public abstract class RescueTest : EngineTest
{
	/// <summary>
	/// Used as the glass end color and as the ragdoll tint.
	/// </summary>
	protected static readonly Color Red = new Color(1, 0, 0, 1);

	// Fields set before Awake, as in a scene.
	protected static T Build<T>(string name, Action<T> set) where T : Component
	{
		var go = new GameObject(name);
		go.SetActive(false);
		var c = go.AddComponent<T>();
		set(c);
		go.SetActive(true);
		return c;
	}

	/// <summary>
	/// The position is set after SetParent, so it is a world position that defaults to the origin.
	/// </summary>
	protected static Transform Child(string name, Transform parent, Vector3 at = default)
	{
		var t = new GameObject(name).transform;
		t.SetParent(parent);
		t.position = at;
		return t;
	}

	protected static T Add<T>(string name, Transform parent = null) where T : Component => Child(name, parent).gameObject.AddComponent<T>();
}

public class RescueHostageTests : RescueTest
{
	TanksMPGameManager gm;
	BaseTankController tank;
	AudioSource[] voices;
	/// <summary>
	/// These are the rescue point indexes claimed so far. Tests read them to see which point a
	/// hostage was sent to.
	/// </summary>
	List<int> Indexes => gm.helicopterSpawnController.pointIndexes;

	public RescueHostageTests()
	{
		gm = Build<TanksMPGameManager>("Game", g =>
		{
			for (int p = 0; p < 4; p++)
				g.helicopterSpawnController.points.Add(new TanksMPGameManager.RescuePoint { waypoints = { Child("wp", null, new Vector3(p, 0, 10)), Child("wp", null, new Vector3(p, 0, 20)) } });
			g.busters.Add(new TanksMPGameManager.Buster { type = BusterTypes.InfantryBuster, prefab = Host.NewPrefab("Infantry") });
		});
		tank = gm.m_playerTank = Build<BaseTankController>("Tank", t => t.isPlayer = true);
		// Thirteen voice sources, each with a clip. The female rescue expects voice 12 to play and
		// voice 11 to stay silent.
		voices = Enumerable.Range(0, 13).Select(i => { var s = tank.gameObject.AddComponent<AudioSource>(); s.clip = new AudioClip("v", 1f); return s; }).ToArray();
		tank.gameObject.AddComponent<CameraAudio>().audio = voices;
	}

	/// <summary>
	/// A child collider carries either a hull or a turret trigger id pointing back at the tank, so
	/// either kind of part can stand for the tank near a hostage.
	/// </summary>
	static void Part(BaseTankController t, bool turret = false)
	{
		var go = Add<BoxCollider>("Part", t.transform).gameObject;
		if (turret) go.AddComponent<TurretTriggerId>().m_tank = t; else go.AddComponent<HullTriggerId>().m_tank = t;
	}

	static Hostage NewHostage(float x, Hostage.TypeHostage type = Hostage.TypeHostage.Male) => Build<Hostage>("Hostage", h =>
	{
		var go = h.gameObject;
		h.transform.position = new Vector3(x, 0, 0);
		(h.typeHostage, h.radius, h.faceSave, h.hostageChekPoints) = (type, 3, new Material(), new List<GameObject>());
		h.anim = go.AddComponent<Animator>();
		h.face = go.AddComponent<MeshRenderer>();
		h.face.sharedMaterial = new Material();
		h.rgSegments = new List<Rigidbody> { go.AddComponent<Rigidbody>() };
		go.AddComponent<RoboMove>();
		go.AddComponent<RoboController>();
	});

	static void CheckPoints(params float[] xs)
	{
		foreach (float x in xs) Child("cp", null, new Vector3(x, 0, 0)).tag = "HostageCheckPoints";
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void PlayerTankNearSavesHostage(bool turret)
	{
		Part(tank, turret);
		var h = NewHostage(2);
		Host.Step();
		Assert.True(h.isSaved && h.face.sharedMaterial == h.faceSave);
	}

	[Theory]
	[InlineData(true, false, 2)]
	[InlineData(false, true, 2)]
	[InlineData(false, false, 10)]
	public void NotSavedByOtherTankWaveOrDistance(bool otherTank, bool wave, float x)
	{
		// Each case breaks one condition: a non-player tank, a running wave, or a distance of 10
		// against radius 3.
		Part(otherTank ? Build<BaseTankController>("Other", t => { }) : tank);
		gm.isWaveInit = wave;
		var h = NewHostage(x);
		Host.Run(0.5f);
		Assert.False(h.isSaved || h.face.sharedMaterial == h.faceSave);
	}

	[Fact]
	public void CheckSavedRunsToRescuePointOnce()
	{
		// Exactly four tagged checkpoints. With this layout, the hostage at x 100 is expected to
		// claim point 2 and one at x 300 point 0.
		CheckPoints(50, 101, 200, 300);
		var h = NewHostage(100, Hostage.TypeHostage.Female);
		h.CheckSaved();
		Assert.Equal(new[] { 2 }, Indexes);
		Assert.True(voices[12].isPlaying && !voices[11].isPlaying && h.rgSegments[0].isKinematic);
		Assert.False(h.GetComponent<RoboMove>().enabled || h.GetComponent<RoboController>().enabled);
		// After 2 s the face has changed and the hostage stands 1 unit above the first waypoint.
		// After 2.1 s more it is at the second waypoint.
		Host.Run(2f);
		Assert.Same(h.faceSave, h.face.sharedMaterial);
		Assert.Equal(new Vector3(2, 1, 10), h.transform.localPosition);
		Host.Run(2.1f);
		Assert.Equal(new Vector3(2, 0, 20), h.transform.localPosition);
		// Running again must not claim another point, so Indexes keeps one entry.
		h.Run(3);
		Assert.Single(Indexes);
		NewHostage(300).CheckSaved();
		Assert.Equal(new[] { 2, 0 }, Indexes);
	}

	[Theory]
	[InlineData(3)]
	[InlineData(5)]
	public void CheckSavedNeedsFourCheckPoints(int count)
	{
		// Three or five checkpoints both leave the hostage unsaved, with no index claimed.
		CheckPoints(Enumerable.Range(0, count).Select(i => i * 100f).ToArray());
		var h = NewHostage(0);
		h.CheckSaved();
		Assert.False(h.isSaved || Indexes.Any());
	}

	[Fact]
	public void ReviveRechecksCheckPoints()
	{
		CheckPoints(50, 101, 200, 300);
		var h = NewHostage(0);
		h.CheckSaved();
		Assert.Empty(Indexes);
		h.isDead = true;
		h.transform.position = new Vector3(100, 0, 0);
		// Reviving at x 100 re-runs the checkpoint logic and claims point 2, as a first rescue
		// there would.
		h.Revive();
		Assert.True(!h.isDead && Indexes.Single() == 2);
	}

	[Fact]
	public void HitKillsOnlyUnsavedHostage()
	{
		Part(tank);
		var saved = NewHostage(2);
		var open = NewHostage(50);
		Host.Step();
		((IDamageable)saved).TakeHit(saved.transform, null);
		((IDamageable)open).TakeHitBuster(open.transform, null, null);
		Host.Step();
		// The open hostage at x 50 was never saved, so the hit destroys it. `open == null` uses
		// Unity's destroyed check, while isDead is still readable on the destroyed component.
		Assert.True(saved != null && !saved.isDead && open == null && open.isDead);
	}

	[Theory]
	[InlineData(Helycopter.TransportType.Helycopter, 10)]
	[InlineData(Helycopter.TransportType.SpaceShip, 25)]
	public void HelicopterFliesAndStartsBuster(Helycopter.TransportType type, float z)
	{
		// Height 10 with one-second phases: after 1 s the helicopter is expected at height 10 with
		// its vanes turned.
		var heli = Build<Helycopter>("Heli", c =>
		{
			(c.transportType, c.vanesUp, c.vaneBack) = (type, new[] { new GameObject("vane") }, new GameObject("back"));
			c.parentHsPoints = Child("hs", null, new Vector3(5, 8, 0)).gameObject;
			c.parentTpPoints = Child("tp", null, new Vector3(20, 6, 0)).gameObject;
			(c.height, c.timeUp, c.timeFly, c.timeRotate, c.rotation) = (10, 1, 1, 1, 90);
		});
		heli.RunHelicopter();
		Host.Run(1f);
		Assert.Equal(10, heli.transform.position.y, 3);
		Assert.NotEqual(Quaternion.identity, heli.vanesUp[0].transform.rotation);
		Host.Run(4.8f);
		// The final x comes from the tp point at x 20. The z is 10 for a helicopter and 25 for a
		// space ship.
		Assert.Equal(new Vector3(20, 4.5f, z), heli.transform.position);
		Assert.Empty(gm.activeBusters);
		Host.Run(0.4f);
		Assert.Equal(new[] { BusterTypes.InfantryBuster, BusterTypes.ShieldBuster }, gm.activeBusters);
		// The helicopter destroys itself, and an Infantry clone from the single registered buster
		// prefab is left in the scene.
		Assert.True(heli == null && GameObject.Find("Infantry(Clone)") != null);
	}
}

public class RescueBreakableTests : RescueTest
{
	public RescueBreakableTests()
	{
		var effect = Host.NewPrefab("Explosion");
		effect.AddComponent<PieceExplosionEffect>();
		// The watcher object carries the CameraAudio with the explosion prefab and one glass clip
		// that breaking glass uses.
		var cam = Build<BaseTankWatcher>("Tank", w => { }).gameObject.AddComponent<CameraAudio>();
		(cam.explosion1EffectPrefab, cam.clips) = (effect, new List<AudioClip> { new AudioClip("glass1", 1f) });
	}

	static Interactable NewGlass(int hp, bool withBox = true) => Build<Interactable>("Glass", i =>
	{
		i.transform.position = new Vector3(3, 1, 0);
		if (withBox) i.box = Child("box", i.transform).gameObject;
		i.destroyedBox = Child("broken", i.transform).gameObject;
		i.destroyedBox.SetActive(false);
		i.destroyedBoxPart = new List<Rigidbody> { Add<Rigidbody>("a", i.destroyedBox.transform), Add<Rigidbody>("b", i.destroyedBox.transform) };
		i.supportRg = Add<Rigidbody>("support");
		// All broken parts and the support start kinematic. After a break, part a and the support
		// are expected to be freed while part b stays kinematic.
		i.destroyedBoxPart.Append(i.supportRg).ToList().ForEach(rb => rb.isKinematic = true);
		(i.isGlass, i.glassHP, i.audioClipKey, i.isRandomClip, i.endAnimationColor) = (true, hp, "glass", true, Red);
		i.animationItems = new List<MeshRenderer> { Add<MeshRenderer>("pane") };
		i.animationItems[0].sharedMaterial = new Material();
	});

	/// <summary>
	/// The shell's damage comes from aid.damageTank.
	/// </summary>
	static Shell NewShell(int damage) => Build<Shell>("Shell", s => { s.rg = s.gameObject.AddComponent<Rigidbody>(); s.aid.damageTank = damage; });

	[Fact]
	public void ShellBreaksGlass()
	{
		var g = NewGlass(10);
		// The end color is expected on the pane's material right after activation.
		Assert.Equal(Red, g.animationItems[0].material.GetColor("_EmissionColor"));
		Host.Step();
		((IDamageable)g).TakeHit(g.transform, NewShell(10));
		Assert.False(g.GetComponent<BoxCollider>().enabled || g.box.activeSelf);
		Assert.True(g.destroyedBox.activeSelf);
		Assert.False(g.destroyedBoxPart[0].isKinematic || g.supportRg.isKinematic);
		Assert.True(g.destroyedBoxPart[1].isKinematic);
		// Breaking is expected to spawn exactly one fully 3D sound at the glass's position.
		var sound = Obj.FindObjectsOfType<AudioSource>().Single();
		Assert.True(sound.isPlaying && sound.spatialBlend == 1);
		Assert.Equal(g.transform.position, sound.transform.position);
		Assert.Equal(g.transform.position, Obj.FindObjectOfType<PieceExplosionEffect>().transform.position);
		// A velocity set after the break is expected to be zeroed on the next step.
		g.destroyedBoxPart[0].velocity = Vector3.one;
		Host.Step();
		Assert.Equal(Vector3.zero, g.destroyedBoxPart[0].velocity);
		g.StopAllColorAnimation();
		Host.Run(1.1f);
		Assert.Equal(g.startAnimationColor, g.animationItems[0].material.GetColor("_EmissionColor"));
	}

	[Fact]
	public void GlassBreaksAtZeroHpOnlyWithBox()
	{
		var g = NewGlass(10);
		var empty = NewGlass(1, false);
		Host.Step();
		// 10 HP minus 6 leaves 4, so the box stays. A second hit of 6 takes it below zero and the
		// box goes.
		g.TakeHit(g.transform, NewShell(6));
		Assert.True(g.glassHP == 4 && g.box.activeSelf);
		g.TakeHit(g.transform, NewShell(6));
		Assert.False(g.box.activeSelf);
		// Damage 5 on 1 HP still breaks nothing when the glass has no box. The collider stays on
		// and the broken parts stay hidden.
		empty.TakeHit(empty.transform, NewShell(5));
		Assert.True(empty.GetComponent<BoxCollider>().enabled && !empty.destroyedBox.activeSelf);
	}

	[Fact]
	public void BusterBreaksSilently()
	{
		var g = NewGlass(10);
		Host.Step();
		((IDamageable)g).TakeHitBuster(g.transform, null, null);
		Assert.False(g.box.activeSelf);
		// A buster break plays no sound but still spawns the explosion effect.
		Assert.Empty(Obj.FindObjectsOfType<AudioSource>());
		Assert.NotNull(Obj.FindObjectOfType<PieceExplosionEffect>());
	}
}

public class RescueRagdollTests : RescueTest
{
	static Ragdoll NewRagdoll() => Build<Ragdoll>("Enemy", r =>
	{
		r.character = Child("Character", r.transform);
		r.graphicRender = r.character.gameObject.AddComponent<SkinnedMeshRenderer>();
		r.graphicRender.sharedMaterials = new[] { new Material(), new Material() };
		// Two hand transforms under the character. ColorPlayerTintsCopiesAndHands expects each to
		// gain a "Hand" child with a HandsHandler.
		r.hands = new[] { Child("L", r.character), Child("R", r.character) };
		r.ragdoll = Child("Ragdoll", r.transform);
		// The ragdoll starts inactive under the enemy. EpicRagdoll is expected to unparent and
		// activate it and hide the character.
		r.ragdoll.gameObject.SetActive(false);
		r.ragdollHip = r.ragdoll.gameObject.AddComponent<Rigidbody>();
		Add<Rigidbody>("Leg", r.ragdoll);
	});

	[Theory]
	[InlineData(false, 255, 1)]
	[InlineData(true, 1255, 500)]
	public void EpicRagdollPushesTowardPlayer(bool epic, float z, float mass)
	{
		var player = Build<Player>("Player", p =>
		{
			p.transform.position = new Vector3(0, 0, 10);
			p.AI = p.gameObject.AddComponent<AI>();
			p.AI.hand = Child("Hand", Child("Arm", p.transform));
			p.AI.actionsAndStateForAnimation.animationHole.keyForTailor = Child("KeyPoint", p.transform, new Vector3(1, 2, 3));
		});
		var r = NewRagdoll();
		// Pushed from (0, 0, 5) toward a player at z 10. The hip is expected at z velocity 255
		// with mass 1, or 1255 with mass 500 for epic.
		r.EpicRagdoll(player, epic, new Vector3(0, 0, 5));
		Assert.True(r.ragdoll.parent == null && r.ragdoll.gameObject.activeSelf);
		Assert.False(r.character.gameObject.activeSelf);
		Assert.Equal(new Vector3(-1.53f, -3.18f, 16.51f), r.ragdoll.position);
		var v = r.ragdollHip.velocity;
		Assert.Equal(z, v.z, 2);
		// Vertical speed must lie between 0.3 and 1 times the z speed minus 5.
		Assert.InRange(v.y / (z - 5), 0.3f, 1f);
		Assert.All(r.ragdoll.GetComponentsInChildren<Rigidbody>(), b => Assert.Equal(mass, b.mass));
		var key = GameObject.Find("Key").transform;
		// A "Key" object is expected under the player's Arm, which is the hand's parent, at the
		// key point (1, 2, 3). It must be gone after 3.1 s.
		Assert.True(key.parent == player.AI.hand.parent && key.position == new Vector3(1, 2, 3));
		Host.Run(3.1f);
		Assert.Null(GameObject.Find("Key"));
	}

	[Fact]
	public void ColorPlayerTintsCopiesAndHands()
	{
		var r = NewRagdoll();
		var shared = r.graphicRender.sharedMaterials;
		r.ColorPlayer(Red);
		// Tinting must assign new material copies. The shared originals stay white.
		Assert.All(r.graphicRender.sharedMaterials, m => { Assert.Equal(Red, m.color); Assert.DoesNotContain(m, shared); });
		Assert.Equal(Color.white, shared[0].color);
		Assert.All(r.hands, h => Assert.Equal(Red, h.Find("Hand").GetComponent<HandsHandler>().color));
	}

	static SkinnedMeshRenderer Skin(string name, Transform parent, params string[] bones)
	{
		var smr = Add<SkinnedMeshRenderer>(name, parent);
		// Bones are named children of the renderer, so Equip can match them by name.
		smr.bones = bones.Select(b => Child(b, smr.transform)).ToArray();
		return smr;
	}

	[Fact]
	public void EquipBindsItemToTargetBones()
	{
		var body = Skin("Body", null, "Hip", "Spine", "Head");
		var item = Add<Equipmentizer>("Helmet");
		var skin = Skin("Mesh", item.transform, "Head", "Spine");
		skin.sharedMesh = new Mesh();
		item.Equip(body);
		var added = body.transform.Find("Mesh").GetComponent<SkinnedMeshRenderer>();
		Assert.Same(skin.sharedMesh, added.sharedMesh);
		// The helmet's bones Head and Spine are matched by name to body bones 2 and 1, keeping the
		// item's order.
		Assert.Equal(new[] { body.bones[2], body.bones[1] }, added.bones);
		Skin("Ring", item.transform, "Finger");
		// A "Finger" bone has no match on the body, and Equip is expected to throw.
		Assert.Throws<InvalidOperationException>(() => item.Equip(body));
	}
}
