/*
 * Tests for the shop and reward screens: gift opening, the chest room, the skin progress bar, shop
 * slots and tabs, upgrades, and the flying-coin and selection effects. They run on a simulated
 * engine host, where Host.Run and Host.Step advance time so tweens, sequences and delayed calls
 * move forward. The shared base class builds UI objects with RectTransforms, sets private fields
 * by reflection, fakes taps and assembles a sound manager and a pulsing button. Each test class
 * wires its components in a Scene method. It then calls the component's public methods, advances
 * time and asserts on the visible state, saved prefs and raised events.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using MoreMountains.NiceVibrations;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace GameTests
{
	/// <summary>
	/// Helpers shared by every shop test class, all static so Scene methods can chain them when
	/// building object trees.
	/// </summary>
	public abstract class ShopTest : EngineTest
	{
		/// <summary>
		/// Creates an object that already has a RectTransform, so Ui&lt;RectTransform&gt; finds the
		/// existing one through GetComponent instead of adding a second. Parenting with
		/// worldPositionStays false keeps the child's local position and scale at their defaults.
		/// </summary>
		protected static T Ui<T>(string name, Component parent = null) where T : Component
		{
			GameObject go = new GameObject(name, typeof(RectTransform));
			if (parent) go.transform.SetParent(parent.transform, false);
			return go.GetComponent<T>() ?? go.AddComponent<T>();
		}

		/// <summary>
		/// The object is deactivated before the component is added, so the component's activation
		/// callbacks wait until the test has wired its fields and switches the object on.
		/// </summary>
		protected static T Off<T>(string name) where T : Component
		{
			GameObject go = new GameObject(name, typeof(RectTransform));
			go.SetActive(false);
			return go.AddComponent<T>();
		}

		/// <summary>
		/// Looks up a non-public instance field on the runtime type. If the field name does not
		/// exist, GetField returns null and the call throws.
		/// </summary>
		protected static void Set(object o, string field, object value) =>
			o.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(o, value);

		/// <summary>
		/// Fakes a press by sending OnPointerDown to every component on the object, with event data
		/// that has no event system.
		/// </summary>
		protected static void Tap(Component c) => c.gameObject.SendMessage("OnPointerDown", new PointerEventData(null));

		/// <summary>
		/// The Button and Image exist before UIPerfectButton is added to the inactive object, so
		/// its references, 1.1 scale and 0.2 s timings are set before it first enables. The later
		/// test expects the pulse to exceed 1.05.
		/// </summary>
		protected static UIPerfectButton Perfect(string name, Component parent = null)
		{
			Button b = Ui<Button>(name, parent);
			b.gameObject.AddComponent<Image>();
			b.gameObject.SetActive(false);
			UIPerfectButton p = b.gameObject.AddComponent<UIPerfectButton>();
			(p.button, p.flash, p.flare, p.scale) = (b, Ui<Image>("flash", b), Ui<Image>("flare", b), 1.1f);
			p.scaleDuration = p.flashDuration = p.flashStartTime = p.scaleStartTime = 0.2f;
			b.gameObject.SetActive(true);
			return p;
		}

		/// <summary>
		/// Three child AudioSources exist before SoundManager is added. Sound is switched on, and
		/// two named 0.2-second effect clips are provided.
		/// </summary>
		protected static SoundManager Sounds()
		{
			GameObject go = new GameObject("sounds");
			for (int i = 0; i < 3; i++) Ui<AudioSource>("src", go.transform);
			SoundManager sm = go.AddComponent<SoundManager>();
			sm.soundsOn = true;
			sm.sfxs = new List<AudioClip> { new AudioClip("uiProgressTick", 0.2f), new AudioClip("toggleSelect", 0.2f) };
			sm.realTimeSFXs = new List<AudioClip>();
			return sm;
		}
	}

	/// <summary>
	/// Gift screen tests for Reset and Close.
	/// </summary>
	public class ShopGiftTests : ShopTest
	{
		UIExposedGift gift;
		/// <summary>
		/// seqDone flips when the gift's sequence callback fires after one second, and closed flips
		/// when onGiftClose is invoked.
		/// </summary>
		bool seqDone, closed;

		/// <summary>
		/// Every value set here differs from the reset state: chest skew 0.3, blocker raycasts off,
		/// the lid breakable inactive and all camera effects at 1. The test can therefore see each
		/// one being cleared. The children box and reveal sit at indices 0 and 1, and the tests
		/// read the reveal through GetChild(1).
		/// </summary>
		void Scene()
		{
			Host.RegisterResource("Shop", ScriptableObject.CreateInstance<ShopItems>());
			gift = Ui<UIExposedGift>("gift");
			Ui<RectTransform>("box", gift);
			Ui<CanvasGroup>("reveal", gift);
			gift.gm = Ui<GameMaster>("gm");
			gift.gm.soundManager = Sounds();
			(gift.chest = Ui<GiftChest>("chest")).skewAmount = 0.3f;
			(gift.raycastBlocker = Ui<Image>("blocker")).raycastTarget = false;
			gift.breakables = new List<GameObject> { new GameObject("lid") };
			gift.breakables[0].SetActive(false);
			gift.cameraEffects = Ui<CameraEffects>("cam");
			gift.cameraEffects.sepia = gift.cameraEffects.zoom = gift.cameraEffects.radialBlur = 1;
			// One-second interval then a callback. If Reset does not stop this sequence, the 1.2 s
			// run in the test lets seqDone turn true.
			gift.seq = DOTween.Sequence().AppendInterval(1).AppendCallback(() => seqDone = true);
			gift.onGiftClose = new UnityEngine.Events.UnityEvent();
			gift.onGiftClose.AddListener(() => closed = true);
			UI ui = Ui<UI>("ui");
			ui.gift = gift;
			ui.shopManager = Ui<ShopManager>("shop");
			// The shop manager gets three skin slots with ids 1, 2 and 3, which Close looks up by
			// the won skin's id.
			ui.shopManager.skinSlots = Enumerable.Range(1, 3).Select(i => Ui<ShopSlot>("slot")).ToList();
			for (int i = 0; i < 3; i++) ui.shopManager.skinSlots[i].id = i + 1;
		}

		[Fact]
		public void ResetReadiesTheGiftForTheNextOpening()
		{
			Scene();
			// A 5-second looping clip named OpenGift is playing and recorded as current, so the
			// test can check that Reset stops it.
			AudioSource loop = gift.gm.soundManager.soundLoopSource;
			loop.clip = new AudioClip("OpenGift", 5);
			loop.Play();
			gift.gm.soundManager.currentClip = "OpenGift";
			gift.Reset();
			// 1.2 s is longer than the one-second sequence, so a sequence left running would have
			// fired its callback by now.
			Host.Run(1.2f);
			Transform reveal = gift.transform.GetChild(1);
			// One assertion covers three failures: the loop still playing, the sequence callback
			// firing, or a breakable still inactive.
			Assert.False(loop.isPlaying || seqDone || gift.breakables.Any(b => !b.activeSelf));
			Assert.Equal((0f, 0f, true), (reveal.GetComponent<CanvasGroup>().alpha, gift.chest.skewAmount, gift.raycastBlocker.raycastTarget));
			// The reveal must come back at 400 by 400, and the three camera effect values must sum
			// to zero.
			Assert.Equal((new Vector2(400, 400), 0f), (((RectTransform)reveal).sizeDelta, gift.cameraEffects.sepia + gift.cameraEffects.zoom + gift.cameraEffects.radialBlur));
		}

		/// <summary>
		/// Won 2 matches slot id 2 and saves skin 2. Won 0 leaves giftSkin unset. Won 7 matches no
		/// slot. In both of the last two cases the currentRodSkin key must be absent, which reads
		/// as -1.
		/// </summary>
		[Theory]
		[InlineData(2, 2)]
		[InlineData(0, -1)]
		[InlineData(7, -1)]
		public void CloseEquipsTheWonSkinsSlot(int won, int equipped)
		{
			Scene();
			// Only a positive id creates a gift skin.
			if (won > 0) (gift.giftSkin = ScriptableObject.CreateInstance<SkinSettings>()).skinID = won;
			gift.Close();
			Assert.True(closed && !gift.gameObject.activeSelf);
			// Reads the saved HoldingSkin's id, using -1 when no rod skin key was written.
			Assert.Equal(equipped, PlayerPrefs.HasKey(J.Save.currentRodSkin) ? DataSaver.Get<HoldingSkin>(J.Save.currentRodSkin).skinID : -1);
		}
	}

	/// <summary>
	/// Chest room tests for spawning, key handling, tapping chests, re-enabling and closing.
	/// </summary>
	public class ShopChestRoomTests : ShopTest
	{
		UIChestRoom room;
		ChestManager manager;

		/// <summary>
		/// The room is built inactive with Off, so all references, the key icons and the chest
		/// prefab are in place before its activation callbacks run on the final SetActive. Each of
		/// the three treasures has its own sprite and a count of 5.
		/// </summary>
		void Scene()
		{
			Ui<ShopManager>("shop").resourceIcons = new[] { new Sprite() };
			room = Off<UIChestRoom>("room");
			room.chestRoomGroup = room.gameObject.AddComponent<CanvasGroup>();
			room.choseChestGroup = Ui<CanvasGroup>("chose", room);
			room.noThanksText = Ui<TextMeshProUGUI>("no", room);
			room.chestsGrid = Ui<RectTransform>("grid", room);
			room.keysIcons = Enumerable.Range(0, 3).Select(i => Ui<RectTransform>("key", room)).ToList();
			room.keysIcons.ForEach(k => Ui<Image>("ring", Ui<Image>("icon", k)));
			room.bestTreasureIcon = Ui<Image>("best", room);
			Ui<Image>("ruby", room.bestRubies = Ui<Image>("rubies", room));
			room.GetKeyAD = Perfect("keyAD", room);
			room.treasurePopupGroup = Ui<CanvasGroup>("popup", room);
			// The popup moves through the popup group's own RectTransform.
			room.treasurePopup = (RectTransform)room.treasurePopupGroup.transform;
			room.treasurePopupIcon = Ui<Image>("prize", room);
			room.popupRays = Ui<ParticleSystem>("rays", room);
			room.chestTreasures = Enumerable.Range(0, 3).Select(i => new UIChestRoom.ChestTreasure { icon = new Sprite(), count = 5 }).ToList();
			// The prefab comes from Host.NewPrefab, and the room instantiates it into chests named
			// chest 1 to chest 3.
			UIChest c = Host.NewPrefab("chest").AddComponent<UIChest>();
			c.chest = Ui<RectTransform>("body", c);
			c.chestLock = Ui<Image>("lock", c).transform;
			c.hightlight = Ui<Image>("glow", c);
			c.itemUI = Ui<CanvasGroup>("item", c);
			c.goldIcon = Ui<Image>("gold", c.itemUI);
			c.goldText = Ui<TextMeshProUGUI>("count", c.itemUI);
			room.chestPrefab = c.gameObject;
			manager = room.gameObject.AddComponent<ChestManager>();
			manager.chestNotification = new GameObject("note");
			room.onChestRoomClose = new UnityEngine.Events.UnityEvent();
			room.gameObject.SetActive(true);
		}

		[Fact]
		public void ATappedChestGivesTheTreasure()
		{
			Scene();
			// The chests exist as soon as the room is enabled, before any time passes.
			Assert.Equal(new[] { "chest 1", "chest 2", "chest 3" }, room.chests.Select(c => c.name));
			Host.Run(4);
			// After 4 s the room is ready, the key ad button can show, and the best-treasure icon
			// equals the third treasure's sprite.
			Assert.True(room.ready && room.GetKeyAD.readyToShow && room.bestTreasureIcon.sprite == room.chestTreasures[2].icon);
			Assert.Equal(400, room.chestsGrid.anchoredPosition.y, 3);
			room.OpenChestRoom();
			// Opening writes each chest's gold text as "x" followed by the treasure count, so 5
			// gives "x5".
			Assert.All(room.chests, c => Assert.Equal("x5", c.goldText.text));
			Host.Run(0.95f);
			// At 0.95 s the first two chests are done but the third is not, so the chests finish
			// one after another.
			Assert.Equal(new[] { true, true, false }, new[] { "chest 1", "chest 2", "chest 3" }.Select(n => room.chests.Find(c => c.name == n).isDone));
			Host.Run(0.1f);
			// Watching for keys hides the chest notification straight away.
			room.AddKeys_Watch();
			Assert.False(manager.chestNotification.activeSelf);
			Host.Run(1.3f);
			// After the watch call the grid moves from y 400 to y 200.
			Assert.Equal(200, room.chestsGrid.anchoredPosition.y, 3);
			// Treasures are assigned in order, so tapping chest index 2 should reveal the third
			// treasure's icon.
			for (int i = 0; i < 3; i++) room.chests[i].chestTreasure = room.chestTreasures[i];
			room.attempt = 1;
			Tap(room.chests[2]);
			// A tap sets the chestPopup flag at once. After 5 s the popup shows the prize, the
			// chest's item UI has faded to 0, the rays play and the flag is cleared.
			Assert.True(Tools.GetBool(Tools.Bool.chestPopup));
			Host.Run(5);
			Assert.Equal((room.chestTreasures[2].icon, 0f, true, false), (room.treasurePopupIcon.sprite, room.chests[2].itemUI.alpha, room.popupRays.isPlaying, Tools.GetBool(Tools.Bool.chestPopup)));
		}

		/// <summary>
		/// A tap sets chestPopup only when the chest is done and the room group blocks raycasts.
		/// Each of the three cases tests one of those conditions.
		/// </summary>
		[Theory]
		[InlineData(false, true)]
		[InlineData(true, false)]
		[InlineData(true, true)]
		public void ATapCountsOnlyOnADoneChestWhileTheRoomBlocksRaycasts(bool done, bool blocks)
		{
			Scene();
			room.OpenChestRoom();
			Host.Run(1.2f);
			room.chests[0].isDone = done;
			room.chestRoomGroup.blocksRaycasts = blocks;
			Tap(room.chests[0]);
			Assert.Equal(done && blocks, Tools.GetBool(Tools.Bool.chestPopup));
		}

		/// <summary>
		/// A successful callback adds one key and a failed one adds none. In both cases, with or
		/// without a Tutorial child under the room, the chest notification ends up active.
		/// </summary>
		[Theory]
		[InlineData(false, false)]
		[InlineData(true, true)]
		public void AKeyIsAddedOnSuccessAndTheNoteStaysUnderATutorial(bool success, bool tutorial)
		{
			Scene();
			if (tutorial) Ui<Tutorial>("tutorial", room);
			room.AddKeys_Callback(success);
			Assert.Equal((success ? 1 : 0, true), (room.collectedKeys, manager.chestNotification.activeSelf));
		}

		/// <summary>
		/// With attempt at 2, toggling the room off and on resets attempt to 0. It keeps 2 when a
		/// chest prize popup is still pending.
		/// </summary>
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void EnablingResetsTheRoomUnlessAPrizeIsPending(bool pending)
		{
			Scene();
			room.attempt = 2;
			Tools.SetBool(Tools.Bool.chestPopup, pending);
			room.gameObject.SetActive(false);
			room.gameObject.SetActive(true);
			Assert.Equal(pending ? 2 : 0, room.attempt);
		}

		/// <summary>
		/// The two closes are separated by 0.6 s and a HideChest call. The listener must run
		/// exactly once, and the room alpha, the glow alpha and the chest scale must all reach
		/// zero.
		/// </summary>
		[Fact]
		public void ClosingRunsTheListenersOnceAndChestsHide()
		{
			Scene();
			int calls = 0;
			room.onChestRoomClose.AddListener(() => calls++);
			room.CloseChestRoom();
			Host.Run(0.6f);
			room.chests[0].HideChest();
			room.CloseChestRoom();
			Host.Run(0.6f);
			Assert.Equal((1, 0f, 0f, Vector3.zero), (calls, room.chestRoomGroup.alpha, room.chests[0].hightlight.color.a, room.chests[0].chest.localScale));
		}
	}

	/// <summary>
	/// Skin progress bar tests: 5% steps, the completion event and restarting from a given fill.
	/// </summary>
	public class ShopSkinProgressTests : ShopTest
	{
		[Fact]
		public void TwentyStepsFillTheProgressAndGiveTheSkin()
		{
			Sounds();
			// Two skin assets per category are registered under skins/Knife and skins/Character,
			// named Knife0, Knife1, Character0 and Character1.
			foreach (string category in new[] { "Knife", "Character" })
				for (int i = 0; i < 2; i++)
				{
					SkinSettings pack = ScriptableObject.CreateInstance<SkinSettings>();
					pack.name = category + i;
					Host.RegisterResource("skins/" + category + "/" + pack.name, pack);
				}
			UISkinProgress bar = Ui<UISkinProgress>("progress");
			Image fill = Ui<Image>("fill", bar);
			Slider slider = Ui<Slider>("slider", bar);
			TextMeshProUGUI text = Ui<TextMeshProUGUI>("text", bar);
			// The fill image, slider and percentage text are private, so they are injected by
			// reflection using their field names.
			Set(bar, "itemFill", fill);
			Set(bar, "itemSliderFill", slider);
			Set(bar, "itemProgress", text);
			SkinSettings skin = ScriptableObject.CreateInstance<SkinSettings>();
			List<BRARENEX.Core.ISkin> won = new List<BRARENEX.Core.ISkin>();
			// onProgressComplete passes the finished skin to the list, so the list records how
			// many times the event fired and with what.
			bar.onProgressComplete += won.Add;
			bar.InitializeProgress(skin: skin);
			// One step adds 5%, so after a 0.5 s step the fill and slider both read 0.05, the text
			// reads "5%" and the bar's object is inactive.
			bar.ProgressNext(0.5f);
			Host.Run(0.6f);
			Assert.Equal((0.05f, 0.05f, "5%", false), (fill.fillAmount, slider.value, text.text, bar.gameObject.activeSelf));
			// The 19 remaining steps bring the total to 20 × 5% = 100%. The event must not fire
			// before the last one.
			for (int i = 1; i < 20; i++)
			{
				Assert.Empty(won);
				bar.ProgressNext(1, true);
				Host.Run(0.1f);
			}
			Assert.Equal(new[] { skin }, won);
			Assert.Equal("100%", text.text);
			// Restarting at 0.5 and taking one step gives 50% + 5% = "55%".
			bar.InitializeProgress(0.5f);
			bar.ProgressNext(0.1f);
			Host.Run(0.2f);
			Assert.Equal("55%", text.text);
		}
	}

	/// <summary>
	/// Shop slot, tab and item tests.
	/// </summary>
	public class ShopSlotTests : ShopTest
	{
		UIShop shop;
		ShopSkinsUI skins;
		RectTransform preview;
		List<UIShopSlot> slots = new List<UIShopSlot>();
		/// <summary>
		/// Collects every skin that the shop's onItemSelected reports, in order.
		/// </summary>
		List<HC.Core.ISkin> picked = new List<HC.Core.ISkin>();

		/// <summary>
		/// Each item needs 3 videos with 1 watched, or level 7 passed. It previews at scale 2, and
		/// its prefab is named after it with " skin".
		/// </summary>
		static UIShopItem Item(string name, bool unlocked, bool video = false)
		{
			UIShopItem it = ScriptableObject.CreateInstance<UIShopItem>();
			(it.name, it.unlocked, it.onlyForVideo, it.previewScale) = (name, unlocked, video, 2);
			(it.requiredWatchedVideos, it.videosWatched, it.requiredLevelToPass) = (3, 1, 7);
			it.skinPrefab = Host.NewPrefab(name + " skin");
			return it;
		}

		/// <summary>
		/// The page is built inactive and shares the slots list, so every slot is wired before the
		/// page enables. The preview holder is a private shop field and is injected by reflection.
		/// </summary>
		void Scene(params UIShopItem[] items)
		{
			shop = Ui<UIShop>("shop");
			Set(shop, "previewHolder", preview = Ui<RectTransform>("preview"));
			shop.onItemSelected += (skin, category) => picked.Add(skin);
			skins = Ui<ShopSkinsUI>("skins");
			skins.shop = shop;
			skins.description = Ui<RectTransform>("description");
			skins.descriptionText = Ui<TextMeshProUGUI>("text", skins.description);
			skins.description.gameObject.SetActive(false);
			UIShopPage page = Off<UIShopPage>("page");
			page.slots = slots;
			foreach (UIShopItem item in items)
			{
				UIShopSlot s = Ui<UIShopSlot>(item.name, page);
				(s.item, s.shop, s.page) = (item, shop, page);
				s.videoFlagGroup = Ui<Image>("flag", s).gameObject.AddComponent<CanvasGroup>();
				s.videosText = Ui<TextMeshProUGUI>("videos", s);
				s.levelRequiredGroup = Ui<CanvasGroup>("level", s);
				s.levelRequiredText = Ui<TextMeshProUGUI>("levelText", s);
				s.highlight = Ui<Image>("outline", s);
				slots.Add(s);
			}
			page.gameObject.SetActive(true);
		}

		[Fact]
		public void APageShowsItsSlotsAndATapSelects()
		{
			// a is unlocked, b is locked behind videos, and c is locked behind a level.
			Scene(Item("a", true), Item("b", false, true), Item("c", false));
			Host.Step();
			// After one step the preview holds a single clone: c's prefab at scale 2. Video slot b
			// shows watched over required, which is "1/3".
			Transform shown = Assert.Single(preview.Cast<Transform>());
			Assert.Equal(("c skin(Clone)", Vector3.one * 2, "1/3"), (shown.name, shown.localScale, slots[1].videosText.text));
			// Tapping a vibrates once and selects it. Tapping level-locked c shows its name in the
			// description without a second vibration. Tapping video slot b vibrates again and
			// shows its highlight.
			Tap(slots[0]);
			Assert.Equal((1, slots[0].item), (MMVibrationManager.HapticCount, skins.selectedItem));
			Tap(slots[2]);
			Assert.True(skins.description.gameObject.activeSelf && skins.descriptionText.text == "c");
			Tap(slots[1]);
			Assert.True(MMVibrationManager.HapticCount == 2 && slots[1].highlight.gameObject.activeSelf);
			// Enabling the level flag fades the highlight below 0.1 alpha within 0.16 s. It writes
			// "Pass lvl 7" from requiredLevelToPass and leaves the level group non-interactable.
			slots[1].EnableLevelFlag(true);
			Host.Run(0.16f);
			Assert.True(slots[1].highlight.color.a < 0.1f);
			Assert.Equal(("Pass lvl 7", false), (slots[1].levelRequiredText.text, slots[1].levelRequiredGroup.interactable));
			slots[1].Select();
			Assert.True(slots[1].isAvailableToSelect() && slots[1].IsAvailableToBuy() && skins.selectedItem == slots[1].item);
			slots[2].VizualizeUnlock();
			// The reported selections are a (tap), b (tap), b (Select) and c (VizualizeUnlock).
			Assert.Equal(new[] { "a", "b", "b", "c" }, picked.Select(p => p.GetName()));
		}

		/// <summary>
		/// With 3 required videos, 1 watched shows "1/3" and 3 watched shows "ALMOST THERE!". An
		/// item switched from level to video shows "Unlock? :)" regardless of the count.
		/// </summary>
		[Theory]
		[InlineData(1, false, "1/3")]
		[InlineData(3, false, "ALMOST THERE!")]
		[InlineData(1, true, "Unlock? :)")]
		public void TheVideoFlagCountsTheWatchedVideos(int watched, bool switched, string text)
		{
			Scene(Item("v", false, true));
			slots[0].item.switchedFromLevelToVideo = switched;
			slots[0].SetWatchedVideosCount(watched);
			Assert.Equal(text, slots[0].videosText.text);
		}

		/// <summary>
		/// Loading a second tab replaces the first click action, so n ends at 1 and not 11.
		/// SetTab(true) disables the button and shows the active marker.
		/// </summary>
		[Fact]
		public void ATabRunsItsLastEvent()
		{
			UIShopTab tab = Ui<UIShopTab>("tab");
			(tab.button, tab.activeTab, tab.tabTitles) = (Ui<Button>("b", tab), new GameObject(), new[] { Ui<TextMeshProUGUI>("t", tab) });
			int n = 0;
			tab.LoadTab("Old", () => n += 10);
			tab.LoadTab("Skins", () => n++);
			tab.button.onClick.Invoke();
			tab.SetTab(true);
			Assert.Equal((1, "Skins", false, true), (n, tab.tabTitles[0].text, tab.button.interactable, tab.activeTab.activeSelf));
		}

		/// <summary>
		/// Index 0 returns the stored material, and index 1, one past the end, returns null.
		/// </summary>
		[Fact]
		public void AdditionalDataOutOfRangeIsNull()
		{
			HC.Core.ISkin item = Item("d", true);
			((UIShopItem)item).additionalData = new Object[] { new Material() };
			Assert.NotNull(item.GetAdditionalData(0));
			Assert.Null(item.GetAdditionalData(1));
		}
	}

	/// <summary>
	/// Upgrade panel tests for affordability, purchasing and the top levels.
	/// </summary>
	public class ShopUpgradesTests : ShopTest
	{
		UpgradesUI ui;
		Upgrade[] ups = new Upgrade[2];

		/// <summary>
		/// The player starts with 120 money. Both upgrades have max level 4. u0 has five grades
		/// priced 50, with values 10, 20, 30, 40 and 50. u1 uses a single value of 3 with a grade
		/// price of 1000.
		/// </summary>
		void Scene()
		{
			Ui<ProgressManager>("progress").totalMoney = 120;
			for (int i = 0; i < 2; i++)
			{
				ups[i] = ScriptableObject.CreateInstance<Upgrade>();
				(ups[i].maxLevel, ups[i].grades) = (4, new List<Upgrade.Grade>());
				Host.RegisterResource("Upgrades/u" + i, ups[i]);
			}
			for (int g = 0; g <= 4; g++) ups[0].grades.Add(new Upgrade.Grade { value = 10 * (g + 1), price = 50 });
			(ups[1].value, ups[1].gradePrice) = (3, 1000);
			ui = Ui<UpgradesUI>("upgrades");
			ui.notifications = new[] { Ui<RectTransform>("n0", ui), Ui<RectTransform>("n1", ui) };
			ui.upgradeButton = new[] { Perfect("up0", ui), Perfect("up1", ui) };
			ui.watchADButton = new[] { Perfect("ad0", ui), Perfect("ad1", ui) };
			ui.upgradeValue = new[] { Ui<TextMeshProUGUI>("v0", ui), Ui<TextMeshProUGUI>("v1", ui) };
			ui.levelText = new[] { Ui<TextMeshProUGUI>("l0", ui), Ui<TextMeshProUGUI>("l1", ui) };
		}

		(bool, bool, bool, string, string) Shown(int i) => (ui.notifications[i].gameObject.activeSelf, ui.upgradeButton[i].gameObject.activeSelf,
			ui.watchADButton[i].gameObject.activeSelf, ui.upgradeValue[i].text, ui.levelText[i].text);

		/// <summary>
		/// The level text shows currentLevel + 1, so level 0 reads "lvl 1". u0 costs 50 out of 120
		/// and is offered, while u1 costs 1000 and shows the ad button instead.
		/// </summary>
		[Fact]
		public void AnAffordableUpgradeIsOfferedAndBought()
		{
			Scene();
			ui.CheckUpgradeAvailable();
			Assert.Equal((true, true, false, "10", "lvl 1"), Shown(0));
			Assert.Equal((false, false, true, "3", "lvl 1"), Shown(1));
			// Buying u0 spends 50 (120 − 50 = 70) and raises it to grade 1, with value 20. The
			// purchase of u1 that cannot be afforded changes nothing.
			ui.PurchaseUpgrade(0);
			ui.PurchaseUpgrade(1);
			ui.CheckUpgradeAvailable();
			Assert.Equal((70, 1, 0), (ProgressManager.Instance.totalMoney, ups[0].currentLevel, ups[1].currentLevel));
			Assert.Equal((true, true, false, "20", "lvl 2"), Shown(0));
		}

		/// <summary>
		/// At level 3 the text reads "max lvl" and the upgrade is still offered, so buying raises
		/// it to 4. At level 4 the text reads "$$$", only the ad button shows, and buying leaves
		/// the level unchanged.
		/// </summary>
		[Theory]
		[InlineData(3, "max lvl", true)]
		[InlineData(4, "$$$", false)]
		public void TheLastLevelsReadMaxAndDollars(int level, string text, bool offered)
		{
			Scene();
			ups[0].currentLevel = level;
			ui.CheckUpgradeAvailable();
			var (n, up, ad, _, lvl) = Shown(0);
			Assert.Equal((offered, offered, !offered, text), (n, up, ad, lvl));
			ui.PurchaseUpgrade(0);
			Assert.Equal(offered ? level + 1 : level, ups[0].currentLevel);
		}
	}

	/// <summary>
	/// UI effect tests for flying coins and objects, counters, the random pick, selection
	/// highlights, the perfect button, the cursor and the fly coin.
	/// </summary>
	public class ShopEffectsTests : ShopTest
	{
		UIEffects fx;
		CoinIndicator indicator;

		/// <summary>
		/// The landing indicator is found through the finish screen's gift, whose usedCoinIndicator
		/// is the component that should pulse.
		/// </summary>
		void Scene()
		{
			Sounds();
			fx = Ui<UIEffects>("fx");
			fx.UICoin = Host.NewPrefab("coin");
			fx.UICoin.AddComponent<Image>();
			UIFinish finish = Ui<UIFinish>("finish");
			finish.skinScreen = Ui<UIExposedGift>("gift");
			finish.skinScreen.usedCoinIndicator = indicator = Ui<CoinIndicator>("indicator");
		}

		/// <summary>
		/// Five ruby coins fly from (100,50) to (−200,300), bending through from + middleOffset =
		/// (100,150). The first coin appears at once, and three exist 0.26 s in. After all of them
		/// land, none remain and the indicator's scale has risen above 1.1.
		/// </summary>
		[Fact]
		public void CoinsFlyInTurnAndEachLandingPulsesTheIndicator()
		{
			Scene();
			RectTransform from = Ui<RectTransform>("from"), to = Ui<RectTransform>("to");
			from.position = new Vector3(100, 50, 0);
			to.position = new Vector3(-200, 300, 0);
			Sprite ruby = new Sprite();
			fx.FlyCoins(from, to, 5, 1, ruby, middleOffset: new Vector3(0, 100, 0));
			RectTransform coin = (RectTransform)Assert.Single(fx.transform.Cast<Transform>());
			Assert.Equal((ruby, new Vector2(100, 50)), (coin.GetComponent<Image>().sprite, coin.anchoredPosition));
			Host.Run(0.26f);
			Assert.Equal(3, fx.transform.childCount);
			Host.Run(0.14f);
			Assert.True(Vector3.Distance(new Vector2(100, 150), coin.anchoredPosition) < 1);
			float pulse = 0;
			// Each iteration samples the indicator scale and then steps one frame, keeping the
			// largest scale seen.
			for (int i = 0; i < 60; i++, Host.Step()) pulse = Mathf.Max(pulse, indicator.transform.localScale.x);
			Assert.Equal((0, new Vector2(-200, 300), true), (fx.transform.childCount, coin.anchoredPosition, pulse > 1.1f));
		}

		/// <summary>
		/// The object starts at world position (5,5,0) and reaches (30,40) after 0.5 s. It is then
		/// destroyed, which Unity's overloaded equality reports as null.
		/// </summary>
		[Fact]
		public void AnObjectFliesToItsTarget()
		{
			Scene();
			RectTransform to = Ui<RectTransform>("to");
			to.position = new Vector3(30, 40, 0);
			fx.FlyObject(to, 0.5f, null, new Vector2(5, 5));
			RectTransform flying = (RectTransform)fx.transform.GetChild(0);
			Assert.Equal(new Vector3(5, 5, 0), flying.position);
			Host.Run(0.5f);
			Assert.Equal((new Vector2(30, 40), true), (flying.anchoredPosition, flying == null));
		}

		/// <summary>
		/// Counting up from 3 ends showing "6". Counting down from 6 to 3 leaves the text empty.
		/// </summary>
		[Theory]
		[InlineData(3, 6, "6")]
		[InlineData(6, 3, "")]
		public void TheCounterCountsUpToItsEnd(int from, int to, string last)
		{
			Scene();
			TextMeshProUGUI text = Ui<TextMeshProUGUI>("text");
			fx.TextCounter(text, from, to);
			Host.Run(1.5f);
			Assert.Equal(last, text.text);
		}

		/// <summary>
		/// After 2 s the callback has run, and only the last of the four items is highlighted and
		/// back at scale one.
		/// </summary>
		[Fact]
		public void RandomPickAnimatesTheLastItem()
		{
			Scene();
			List<UISelectableItem> items = Enumerable.Range(0, 4).Select(i => Ui<UISelectableItem>("item", fx)).ToList();
			items.ForEach(i => (i.highlight = Ui<Image>("glow", i)).gameObject.SetActive(false));
			bool done = false;
			fx.PlayRandomItemsPickAnimation(items, () => done = true);
			Host.Run(2);
			Assert.True(done && items[3].highlight.gameObject.activeSelf && !items[0].highlight.gameObject.activeSelf && items[3].transform.localScale == Vector3.one);
		}

		/// <summary>
		/// A selected item fades its highlight to alpha 140/255, shows its back and rotates the
		/// highlight. Unselecting hides both but leaves the rotation where it was.
		/// </summary>
		[Fact]
		public void ButtonsItemsAndTheCursorAnimate()
		{
			Sounds();
			UISelectableItem item = Ui<UISelectableItem>("item");
			(item.highlight, item.selectedBack) = (Ui<Image>("glow", item), Ui<Image>("back", item));
			item.Select();
			Host.Run(0.5f);
			Vector3 turned = item.highlight.transform.eulerAngles;
			Assert.True(Mathf.Abs(item.highlight.color.a - 140f / 255f) < 1e-4f && item.selectedBack.gameObject.activeSelf && turned != Vector3.zero);
			item.Unselect();
			Host.Run(0.5f);
			Assert.False(item.highlight.gameObject.activeSelf || item.selectedBack.gameObject.activeSelf);
			Assert.Equal(turned, item.highlight.transform.eulerAngles);

			// Within ten frames the button pulses above 1.05. StopAnimation settles it at scale
			// one with the button disabled, and Restart re-enables both the animation and the
			// button.
			UIPerfectButton b = Perfect("b");
			float max = 0;
			for (int i = 0; i < 10; i++, Host.Step()) max = Mathf.Max(max, b.transform.localScale.x);
			Assert.True(b.isPlaying && max > 1.05f);
			b.StopAnimation();
			Host.Run(0.3f);
			Assert.Equal((false, false, Vector3.one), (b.isPlaying, b.button.interactable, b.transform.localScale));
			b.Restart();
			Assert.True(b.isPlaying && b.button.interactable);

			// The cursor is built inactive with a hidden click group and a kinematic body. At 0.3
			// s the group is shown and the body is still kinematic. By 0.6 s the body is no longer
			// kinematic and the group is fading.
			StartCursorTarget cursor = Off<StartCursorTarget>("cursor");
			cursor.clickAnimationGroup = Ui<CanvasGroup>("click");
			cursor.clickAnimationGroup.alpha = 0;
			Rigidbody2D body = cursor.clickAnimationGroup.gameObject.AddComponent<Rigidbody2D>();
			body.isKinematic = true;
			cursor.gameObject.SetActive(true);
			Host.Run(0.3f);
			Assert.True(body.isKinematic && cursor.clickAnimationGroup.alpha > 0.4f);
			Host.Run(0.3f);
			Assert.True(!body.isKinematic && cursor.clickAnimationGroup.alpha < 0.5f);
		}

		/// <summary>
		/// A fly coin moves its image away from the origin and destroys itself within 0.3 s.
		/// </summary>
		[Fact]
		public void AFlyCoinJumpsAway()
		{
			UIFlyCoin coin = Ui<UIFlyCoin>("coin");
			coin.image = Ui<Image>("img", coin);
			RectTransform rt = coin.image.rectTransform;
			coin.FlyCoins(1);
			Host.Run(0.3f);
			Assert.True(coin == null && !rt.anchoredPosition.Equals(Vector2.zero));
		}
	}
}
