/*
 * Exercises the home, league-progress, rate-us and finish screens on UI objects built in code.
 * ScreenTest gives each test a fresh GameData.current. Its helpers build a screen with a
 * CanvasGroup, a SoundManager with one clip, and a league widget with five level points and three
 * skins. Tests drive the screens through direct calls and Unity messages such as
 * OnApplicationPause and OnPointerClick. They then advance Host time and check sprites, text,
 * scale, alpha, stored values, opened URLs and loaded scenes. Screens that keep static references
 * are cleared in their test class's Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.iOS;
using UnityEngine.UI;
using Xunit;

namespace GameTests
{
    public abstract class ScreenTest : EngineTest
    {
        /// <summary>
        /// GameData.current is static, so each test replaces it to avoid inheriting another test's
        /// statistics.
        /// </summary>
        protected ScreenTest() { GameData.current = new GameData(); }

        protected static T Ui<T>(string name, Component parent = null) where T : Component
        {
            // The RectTransform is created with the object so it is a UI object from the start.
            // Passing false to SetParent keeps local layout values.
            var go = new GameObject(name, typeof(RectTransform));
            if (parent != null) go.transform.SetParent(parent.transform, false);
            return go.AddComponent<T>();
        }

        protected static T NewScreen<T>() where T : UIScreen
        {
            var s = Ui<T>(typeof(T).Name);
            // This CanvasGroup is what the tests read for alpha and interactable after Show or
            // hide.
            s.canvas = s.gameObject.AddComponent<CanvasGroup>();
            return s;
        }

        protected static SoundManager Sounds(string clip)
        {
            var go = new GameObject("SoundManager");
            // The three AudioSource children exist before SoundManager is added, so they are
            // already present when its setup runs.
            for (int i = 0; i < 3; i++) new GameObject("source", typeof(AudioSource)).transform.SetParent(go.transform);
            var sm = go.AddComponent<SoundManager>();
            sm.soundsOn = true;
            sm.sfxs = new List<AudioClip> { new AudioClip(clip, 1f) };
            sm.realTimeSFXs = new List<AudioClip>();
            return sm;
        }

        /// <summary>
        /// One skin per league index. Tests compare sprites by reference, for example skins[1] for
        /// league 1.
        /// </summary>
        protected static readonly Sprite[] skins = { new Sprite(), new Sprite(), new Sprite() };

        protected static UILeaguesProgress League(params int[] stages)
        {
            var lp = Ui<UILeaguesProgress>("leagues");
            // Five level points, each an Image on an AniToyUIState object. By default there are
            // three leagues of 5 stages.
            lp.levelsPointsFill = Enumerable.Range(0, 5).Select(i => Ui<AniToyUIState>("point", lp).gameObject.AddComponent<Image>()).ToList();
            lp.currentSkin = Ui<Image>("current", lp);
            lp.nextSkin = Ui<Image>("next", lp);
            lp.levelText = Ui<TextMeshProUGUI>("text", lp);
            lp.stageSkins = skins;
            lp.currentSprite = new Sprite();
            lp.completeSprite = new Sprite();
            lp.stagesInLeague = stages.Length > 0 ? stages : new[] { 5, 5, 5 };
            return lp;
        }
    }

    public class ScreenHomeTests : ScreenTest
    {
        public override void Dispose()
        {
            // Clears the private static pause handler so a handler registered in this test does
            // not fire in later ones.
            typeof(AppUnityIntegration).GetField("OnPauseHandler", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            base.Dispose();
        }

        [Fact]
        public void ResumeRebuildsTrackAndClickResumeHides()
        {
            var sm = Sounds("uiClick");
            var lp = League();
            var g = new GameObject("global").AddComponent<Global>();
            // This keyed Global is the route by which the app's pause and resume reach the league
            // widget.
            g.key = "leagues_progress";
            g.target = lp;
            var app = new GameObject("app").AddComponent<AppUnityIntegration>();
            var home = NewScreen<UIHome>();
            home.InitializeHomeScreen();
            GameData.current.GetData("data").statistics.stagesCompleted = 6;
            // The statistics were changed after the home screen was initialised. Pausing is
            // expected to clear the current skin, and resuming to rebuild with 6 completed stages.
            app.gameObject.SendMessage("OnApplicationPause", true);
            Assert.Null(lp.currentSkin.sprite);
            app.gameObject.SendMessage("OnApplicationPause", false);
            Assert.Equal("3", lp.levelText.text);
            Assert.Same(skins[1], lp.currentSkin.sprite);
            home.Show();
            // Resume is expected to hide the screen and play the click sound.
            home.ClickResume();
            Assert.Equal(0f, home.canvas.alpha);
            Assert.False(home.canvas.interactable);
            Assert.True(sm.soundSource.isPlaying);
        }
    }

    public class ScreenLeagueTests : ScreenTest
    {
        [Fact]
        public void InitializeUIMarksTheLevelInItsLeague()
        {
            var lp = League();
            lp.InitializeUI(6);
            // With 6 completed stages in leagues of 5, the expected points are two completed, the
            // third current and the last two empty.
            Assert.Equal(new[] { lp.completeSprite, lp.completeSprite, lp.currentSprite, null, null }, lp.levelsPointsFill.Select(i => i.sprite));
            Assert.Same(skins[1], lp.currentSkin.sprite);
            Assert.Same(skins[2], lp.nextSkin.sprite);
            Assert.Equal("3", lp.levelText.text);
        }

        [Theory]
        [InlineData(4, 1, 2)]
        [InlineData(14, 2, 0)]
        public void LevelAtALeaguesEndStartsTheNextOrWraps(int stagesCompleted, int league, int next)
        {
            var lp = League();
            lp.InitializeUI(stagesCompleted);
            Assert.Equal((league, 0), (lp.league, lp.level));
            Assert.Same(skins[next], lp.nextSkin.sprite);
            Assert.Equal("1", lp.levelText.text);
        }

        [Fact]
        public void LevelPastTheLastLeagueWrapsInIt()
        {
            var lp = League();
            lp.InitializeUI(11);
            // Calling again after an earlier InitializeUI must still resolve 40 to league 2, level
            // 1.
            lp.InitializeUI(40);
            Assert.Equal((2, 1), (lp.league, lp.level));
            Assert.Equal("2", lp.levelText.text);
        }

        [Fact]
        public void ErrorInsideIsReportedAndLogged()
        {
            // Two leagues of 5 with 12 completed makes InitializeUI hit an index error. The error
            // is expected to be recorded in Utils.sentExceptions and logged while the call returns
            // normally.
            League(5, 5).InitializeUI(12);
            Assert.IsType<IndexOutOfRangeException>(Utils.sentExceptions.Last());
            Assert.Contains(Host.Log, l => l.StartsWith("Exception: System.IndexOutOfRange"));
        }

        [Fact]
        public void ProgressToAndShowLabelAtAnimateIn()
        {
            var lp = League();
            // The label object holds a Text, and an icon holds below that. The label starts
            // hidden, so ShowLabelAt must activate it.
            var label = Ui<UIStartStopState>("label", lp).gameObject.AddComponent<AniToyUIState>();
            var text = Ui<Text>("text", label);
            var icon = Ui<AniToyUIState>("icon", text);
            label.gameObject.SetActive(false);
            lp.labels = new List<RectTransform> { (RectTransform)label.transform };
            GameData.current.GetData("data").statistics.stagesCompleted = 2;
            lp.ProgressTo();
            // Label 0 is expected to show "5" for point 4. Point 3 and the icon start at zero
            // scale and grow to full size within a second.
            lp.ShowLabelAt(0, 4);
            var point = lp.levelsPointsFill[3].transform;
            Assert.Equal("5", text.text);
            Assert.True(label.gameObject.activeSelf);
            Assert.Equal(Vector3.zero, point.localScale);
            Assert.Equal(Vector3.zero, icon.transform.localScale);
            Host.Run(1f);
            Assert.All(new[] { point, label.transform, icon.transform }, t => Assert.Equal(Vector3.one, t.localScale));
        }

        [Theory]
        [InlineData(6, 0)]
        [InlineData(7, 1)]
        [InlineData(11, 5)]
        public void GetLevelInLeagueIsTheLevelModuloSix(int level, int expected)
        {
            Assert.Equal(expected, League().GetLevelInLeague(level));
        }
    }

    public class ScreenRateUsTests : ScreenTest
    {
        static UIRateUs RateUs()
        {
            Sounds("uiFailure");
            var r = NewScreen<UIRateUs>();
            r.RateUsLink = "https://store/game";
            r.rateUsButton = Ui<Button>("rate", r);
            // Five stars. InitializeRateUs is expected to shrink them all to zero and disable the
            // rate button.
            r.stars = Enumerable.Range(0, 5).Select(i => Ui<RectTransform>("star", r)).ToList();
            r.rateInterface = new GameObject("interface");
            r.InitializeRateUs();
            return r;
        }

        [Fact]
        public void RatingFiveStarsStoresCountsAndOpensTheStore()
        {
            var r = RateUs();
            Assert.All(r.stars, s => Assert.Equal(Vector3.zero, s.localScale));
            Assert.False(r.rateUsButton.interactable);
            r.Show();
            // Star index 4 is the fifth star, reported below as "rated.5".
            r.SetStar(4);
            Assert.True(r.rateUsButton.interactable);
            r.RateUs();
            Assert.Equal(0f, r.canvas.alpha);
            Assert.False(r.rateInterface.activeSelf);
            // One rating is expected to record the feedback event, set the count key to 1, open
            // the store link once, save gamedata.json and log the days passed.
            Assert.Equal("UIRateUs.rated.5", Analytics.Instance().feedbackEvents.Last());
            Assert.Equal(1, Storage.GetInt("rate_us_game_count"));
            Assert.Equal(new[] { "https://store/game" }, Host.OpenedUrls);
            Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "gamedata.json")));
            Assert.Contains("Log: DAYS PASSED 1", Host.Log);
            GameData.current.GetData("data").statistics.stagesCompleted = 3;
            // A second RateUs must leave the saved progress value of 3 untouched.
            r.RateUs();
            Assert.Equal(3, GameData.current.GetData("data").statistics.stagesCompleted);
        }

        [Theory]
        [InlineData(2, false)]
        [InlineData(3, true)]
        public void FourStarsEnableTheButtonAndTheStoreLink(int star, bool opens)
        {
            var r = RateUs();
            // Index 2 is the third star, which keeps the button off and opens nothing. Index 3,
            // the fourth, enables the button and opens the link.
            r.SetStar(star);
            // Vector2.one widens to a scale of (1, 1, 0), as in the engine.
            Assert.Equal(r.stars.Select((s, i) => i <= star ? (Vector3)Vector2.one : Vector3.zero), r.stars.Select(s => s.localScale));
            Assert.Equal(opens, r.rateUsButton.interactable);
            r.RateUs();
            Assert.Equal(opens ? 1 : 0, Host.OpenedUrls.Count);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void CountAttemptIsSkippedWhenAdFree(bool adFree)
        {
            // The flag is stored before the screen is built. Only when it is false is a day
            // counted and logged.
            Tools.SetBool(J.Save.adFree, adFree);
            RateUs().CountAttempt();
            Assert.Equal(!adFree, Host.Log.Contains("Log: DAYS PASSED 1"));
        }

        [Theory]
        [InlineData(DeviceGeneration.Unknown, true)]
        [InlineData(DeviceGeneration.iPhone3G, true)]
        [InlineData(DeviceGeneration.iPhoneX, false)]
        public void IOSRateUsOnlyOnOldOrUnknownDevices(DeviceGeneration device, bool shows)
        {
            // Device.generation is static and set per case. Unknown and old devices show the
            // prompt, and iPhoneX does not.
            Device.generation = device;
            Assert.Equal(shows, UIRateUs.ShowIOSRateUs());
        }
    }

    public class ScreenFinishTests : ScreenTest
    {
        // UIEffects reaches the screen through this static after the scene is gone.
        public override void Dispose()
        {
            UIFinish.instance = null;
            base.Dispose();
        }

        static UIFinish Finish()
        {
            // Objects the finish screen looks up in the scene: HUD, UIEffects and a hidden
            // HorizontalObject that WinNext is expected to show.
            new GameObject("hud").AddComponent<HUD>();
            Ui<UIEffects>("effects");
            new GameObject("horizontal").AddComponent<HorizontalObject>().gameObject.SetActive(false);
            var f = NewScreen<UIFinish>();
            f.winScreen = Ui<CanvasGroup>("win", f).gameObject;
            var fail = Ui<CanvasGroup>("fail", f);
            f.failScreen = fail.gameObject;
            f.failScreen.SetActive(false);
            // The fail screen starts hidden at zero scale with its button disabled. The money text
            // starts at "100".
            fail.transform.localScale = Vector3.zero;
            f.loseButton = Ui<Button>("lose", fail);
            f.loseButton.interactable = false;
            f.moneysGroup = Ui<RectTransform>("moneys", f);
            f.moneysText = Ui<TextMeshProUGUI>("moneysText", f.moneysGroup);
            f.moneysText.text = "100";
            return f;
        }

        /// <summary>
        /// Writes a private instance field by name, for UISkinProgress parts that have no public
        /// setter.
        /// </summary>
        static void Set(object o, string field, object value) =>
            o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, value);

        [Fact]
        public void WinCountsMoneyPulsesAndChangesLevel()
        {
            var f = Finish();
            f.FinishMenu();
            Assert.False(HUD.active.gameObject.activeSelf);
            f.WinSequence(40);
            // Timeline after WinSequence(40): the text reads "110" at 2 s, the money group pulses
            // past 1.2 at about 4.05 s, and it is back to 1 by 4.45 s.
            Host.Run(2f);
            Assert.Equal("110", f.moneysText.text);
            Host.Run(2.05f);
            Assert.True(f.moneysGroup.localScale.x > 1.2f);
            Host.Run(0.4f);
            Assert.Equal(Vector3.one, f.moneysGroup.localScale);
            f.WinNext();
            Assert.False(f.winScreen.GetComponent<CanvasGroup>().interactable);
            Assert.True(UnityEngine.Object.FindObjectOfType<HorizontalObject>().gameObject.activeSelf);
            // The Game scene loads between 0.9 and 1.1 s after WinNext, and the saved level
            // becomes 1.
            Host.Run(0.9f);
            Assert.Empty(Host.LoadedScenes);
            Host.Run(0.2f);
            Assert.Equal(new[] { "Game" }, Host.LoadedScenes);
            Assert.Equal(1, Storage.GetInt("level"));
        }

        [Fact]
        public void SkinUnlockProgressesFliesCoinsAndGoesOn()
        {
            var f = Finish();
            var gift = f.skinScreen = Ui<UIExposedGift>("gift");
            gift.chest = Ui<GiftChest>("chest", gift);
            Ui<CanvasGroup>("treasure", gift);
            gift.raycastBlocker = Ui<Image>("blocker", gift);
            gift.breakables = new List<GameObject>();
            gift.gm = new GameObject("gm").AddComponent<GameMaster>();
            gift.gm.soundManager = Sounds("uiProgressTick");
            gift.cameraEffects = new GameObject("camera").AddComponent<CameraEffects>();
            gift.usedCoinIndicator = Ui<CoinIndicator>("coins");
            gift.gameObject.SetActive(false);
            var shop = ScriptableObject.CreateInstance<ShopItems>();
            // One fishing-rod item with one skin setting, registered under "Shop" for the unlock
            // flow to load.
            shop.fishingRodItems = new List<ShopItems.Item> { new ShopItems.Item { skinSettings = new List<SkinSettings> { ScriptableObject.CreateInstance<SkinSettings>() } } };
            Host.RegisterResource("Shop", shop);
            var sp = f.skinProgress = NewScreen<UISkinProgress>();
            var text = Ui<TextMeshProUGUI>("progress", sp);
            Set(sp, "itemFill", Ui<Image>("fill", sp));
            Set(sp, "itemSliderFill", Ui<Slider>("slider", sp));
            Set(sp, "itemProgress", text);
            sp.gameObject.SetActive(false);

            f.InitializeSkinUnlock();
            Assert.True(sp.gameObject.activeSelf);
            // After a second the progress reads "5%" and the progress screen has hidden itself
            // again.
            Host.Run(1f);
            Assert.Equal("5%", text.text);
            Assert.False(sp.gameObject.activeSelf);
            UIEffects.instance.UICoin = Host.NewPrefab("coin").AddComponent<RectTransform>().gameObject;
            UIEffects.instance.FlyObject((RectTransform)gift.usedCoinIndicator.transform, 0.2f, null, Vector2.zero);
            // A 0.2 s coin flight is expected to leave the coin indicator pulsed above scale 1
            // after 0.26 s.
            Host.Run(0.26f);
            Assert.True(gift.usedCoinIndicator.transform.localScale.x > 1f);
            gift.onGetScreenResult(true);
            Host.Run(1.1f);
            Assert.Equal(new[] { "Game" }, Host.LoadedScenes);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void FailMenuOpensTheButtonAndATapChangesLevel(bool instant)
        {
            var f = Finish();
            // In both modes the fail screen reaches full scale by 0.3 s. The button opens at once
            // only when instant; otherwise it opens within 1.8 s.
            f.FailMenu(instant);
            Assert.False(HUD.active.gameObject.activeSelf);
            Assert.True(f.failScreen.activeSelf);
            Host.Run(0.3f);
            Assert.Equal(Vector3.one, f.failScreen.transform.localScale);
            Assert.Equal(instant, f.loseButton.interactable);
            Host.Run(1.5f);
            Assert.True(f.loseButton.interactable);
            // The click arrives as an OnPointerClick message. It must disable the button and load
            // Game within 0.2 s.
            f.loseButton.gameObject.SendMessage("OnPointerClick", new UnityEngine.EventSystems.PointerEventData(null));
            Assert.False(f.loseButton.interactable);
            Host.Run(0.2f);
            Assert.Equal(new[] { "Game" }, Host.LoadedScenes);
        }
    }
}
