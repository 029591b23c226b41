/*
 * Builds the start scene's kept managers object and loading canvas by hand, then drives them with
 * the host clock to check the loading and consent flow, audio settings and playback, the
 * SoundManager singleton, and ad display. Build attaches three child AudioSources to SoundManager
 * and AudioHandler, adds ADManager and Loading, and links the GDPR panel's CanvasGroup and agree
 * button to Loading. Every reference is assigned while the object is inactive, so the components
 * wake with their fields in place. Each test seeds any saved data or static flags first, calls
 * Build, then advances time with Host.Run or Host.Step and checks the outcome.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace GameTests
{
    // The first scene as the example builds it: one kept object (sound manager with its three sources, audio
    // handler, ad manager, Loading), the loading screen canvas, and the EnemyStats object when asked.
    public abstract class StartSceneTest : EngineTest
    {
        /// <summary>
        /// The readiness checks query MaxSdk with this id, so the ads ADManager loads are expected
        /// under it.
        /// </summary>
        protected const string Id = "DUMMY-ADS-ID";
        protected GameObject managers, canvas, agree;
        /// <summary>
        /// Index 0 becomes AudioHandler's music source, 1 its one-shot source and 2 its looping
        /// source; tests read these to see which source is playing.
        /// </summary>
        protected AudioSource[] src = new AudioSource[3];
        protected SoundManager sound;
        protected AudioHandler audio;
        protected ADManager ads;
        protected Loading loading;
        protected CanvasGroup gdpr;

        /// <summary>
        /// Clip length matters to the tests that time how long a source keeps playing.
        /// </summary>
        protected static AudioClip Clip(string name, float seconds = 1f) { return new AudioClip(name, seconds); }

        /// <summary>
        /// Pass enemyStats to create the EnemyStats object up front; without it, a test can add it
        /// later to release the loading wait.
        /// </summary>
        protected void Build(bool enemyStats = false)
        {
            // The flag is static, so a value left by an earlier test is cleared before the scene
            // starts.
            EnemyStats.loaded = false;
            managers = new GameObject("Managers");
            // Kept inactive while components are added, so none of them runs its startup before
            // its fields are assigned.
            managers.SetActive(false);
            for (int i = 0; i < 3; i++)
            {
                GameObject child = new GameObject("Source" + i);
                child.transform.SetParent(managers.transform);
                src[i] = child.AddComponent<AudioSource>();
            }
            sound = managers.AddComponent<SoundManager>();
            sound.soundsOn = true;
            // Empty lookups that individual tests fill with named clips.
            sound.clips = new Dictionary<string, AudioClip>();
            sound.sfxs = new List<AudioClip>();
            sound.realTimeSFXs = new List<AudioClip>();
            audio = managers.AddComponent<AudioHandler>();
            audio.musicSource = src[0];
            audio.soundSource = src[1];
            audio.soundLoopSource = src[2];
            audio.music = new Dictionary<string, AudioClip>();
            audio.clips = new Dictionary<string, AudioClip>();
            ads = managers.AddComponent<ADManager>();
            ads.enableAds = true;
            loading = managers.AddComponent<Loading>();
            // The loading tests time their checks against this value: the slider is partway 1.3 s
            // after agreeing, and the scene has loaded by 2.9 s.
            loading.timeOut = 2f;
            canvas = new GameObject("Canvas");
            GameObject frame = new GameObject("Frame"), slider = new GameObject("Slider"), panel = new GameObject("GDPR");
            frame.transform.SetParent(canvas.transform);
            slider.transform.SetParent(frame.transform);
            loading.loadingSlider = slider.AddComponent<Slider>();
            panel.transform.SetParent(canvas.transform);
            // The panel starts hidden: zero scale, transparent and not blocking clicks; tests read
            // alpha and blocksRaycasts to see whether Loading has shown it.
            panel.transform.localScale = Vector3.zero;
            gdpr = panel.AddComponent<CanvasGroup>();
            gdpr.alpha = 0f;
            gdpr.blocksRaycasts = false;
            loading.gdpr = gdpr;
            agree = new GameObject("agree");
            agree.transform.SetParent(panel.transform);
            // The loading test reaches AgreeGDPR through this listener by sending OnPointerClick
            // to the button.
            agree.AddComponent<Button>().onClick.AddListener(loading.AgreeGDPR);
            // Waking here runs the components' startup with every reference already set.
            managers.SetActive(true);
            if (enemyStats) new GameObject("EnemyStats").AddComponent<EnemyStats>();
        }
    }

    public class StartSceneLoadingTests : StartSceneTest
    {
        /// <summary>
        /// Without EnemyStats the panel stays hidden; once stats exist it appears, the terms link
        /// opens, and agreeing starts a load whose slider rises from 0 and ends in Onboarding with
        /// the panel hidden again.
        /// </summary>
        [Fact]
        public void WaitsForStatsShowsConsentAndLoadsOnboarding()
        {
            Build();
            Host.Run(1f);
            Assert.False(gdpr.blocksRaycasts);
            new GameObject("EnemyStats").AddComponent<EnemyStats>();
            Host.Run(0.5f);
            Assert.True(gdpr.blocksRaycasts);
            Assert.Equal(1f, gdpr.alpha);
            loading.GDPRLinks();
            Assert.Equal(Tools.linkToTerms, Host.OpenedUrls[0]);
            // Goes through the Button's pointer handler so the listener added in Build runs.
            agree.SendMessage("OnPointerClick", new PointerEventData(null));
            Host.Run(0.2f);
            Assert.Equal(0f, loading.loadingSlider.value);
            Host.Run(1.1f);
            Assert.InRange(loading.loadingSlider.value, 0.1f, 0.9f);
            Host.Run(1.6f);
            Assert.Equal(new[] { "Onboarding" }, Host.LoadedScenes);
            Assert.False(gdpr.blocksRaycasts);
        }

        /// <summary>
        /// Any one of a saved answer, the ad-free flag or a Hub already in the scene is expected to
        /// skip the panel and go straight to Onboarding.
        /// </summary>
        [Theory]
        [InlineData("answered")]
        [InlineData("adFree")]
        [InlineData("hub")]
        public void ConsentSkipped(string why)
        {
            // These are set before Build so they are in place when Loading starts.
            if (why == "answered") DataSaver.Set(J.Save.inventory, new Inventory { answeredGDPR = true });
            if (why == "adFree") Tools.SetBool(J.Save.adFree, true);
            if (why == "hub") new GameObject("Hub").AddComponent<Hub>();
            Build(true);
            Host.Run(2.5f);
            Assert.Equal(0f, gdpr.alpha);
            Assert.Equal(new[] { "Onboarding" }, Host.LoadedScenes);
        }

        /// <summary>
        /// The saved onboardingDone flag picks the next scene: Onboarding when false, Game when
        /// true.
        /// </summary>
        [Theory]
        [InlineData(false, "Onboarding")]
        [InlineData(true, "Game")]
        public void SavedOnboardingChoosesScene(bool done, string scene)
        {
            DataSaver.Set(J.Save.inventory, new Inventory { answeredGDPR = true, onboardingDone = done });
            Host.Reset("Loading");
            Build(true);
            Host.Run(3f);
            Assert.Equal(new[] { scene }, Host.LoadedScenes);
        }
    }

    public class StartSceneAudioTests : StartSceneTest
    {
        /// <summary>
        /// On a first run Build turns sound and music on and clears XCalc.deactivate; a clip
        /// delayed 0.5 s is silent at 0.4 s and playing at 0.6 s even with timeScale 0, so the
        /// delay counts unscaled time.
        /// </summary>
        [Fact]
        public void FirstRunTurnsAudioOnAndDelayedClipPlaysInRealTime()
        {
            XCalc.deactivate = true;
            AudioHandler.soundsOn = false;
            Build();
            Assert.True(AudioHandler.soundsOn && AudioHandler.musicOn);
            Assert.False(XCalc.deactivate);
            Time.timeScale = 0f;
            audio.Play(Clip("late"), 0.5f);
            Host.Run(0.4f);
            Assert.False(src[1].isPlaying);
            Host.Run(0.2f);
            Assert.True(src[1].isPlaying);
        }

        /// <summary>
        /// Settings saved by SaveAudioSettings are restored by the next Build.
        /// </summary>
        [Fact]
        public void LaterRunLoadsSavedSettings()
        {
            Build();
            AudioHandler.soundsOn = false;
            AudioHandler.musicOn = false;
            XCalc.deactivate = true;
            audio.SaveAudioSettings();
            Host.Reset("Loading");
            // Flipped to the opposite values, so the checks after Build pass only if saved
            // settings were read.
            AudioHandler.soundsOn = AudioHandler.musicOn = true;
            XCalc.deactivate = false;
            Build();
            Assert.False(AudioHandler.soundsOn || AudioHandler.musicOn);
            Assert.True(XCalc.deactivate);
        }

        /// <summary>
        /// Music and loop use sources 0 and 2; PlayRapid with a 0.5 s interval leaves the 0.1 s
        /// tick silent at 0.2 s and playing at 0.56 s, and StopRapidPlay ends the repeats.
        /// </summary>
        [Fact]
        public void MusicLoopAndRapidPlay()
        {
            Build();
            audio.music["menu"] = Clip("menu");
            audio.clips["loop"] = Clip("loop");
            audio.clips["tick"] = Clip("tick", 0.1f);
            audio.LoadMusic("menu");
            audio.PlayClipLoop("loop");
            Assert.True(src[0].isPlaying && src[2].isPlaying);
            audio.PlayRapid("tick", 0.5f);
            Host.Run(0.2f);
            Assert.False(src[1].isPlaying);
            Host.Run(0.36f);
            Assert.True(src[1].isPlaying);
            audio.StopRapidPlay();
            Host.Run(0.6f);
            Assert.False(src[1].isPlaying);
        }

        /// <summary>
        /// The key-only overload throws on an unknown key; the overload with a volume plays nothing
        /// and does not throw.
        /// </summary>
        [Fact]
        public void UnknownKeyThrowsButVolumeOverloadStaysSilent()
        {
            Build();
            Assert.Throws<KeyNotFoundException>(() => audio.PlayClip("none"));
            audio.PlayClip("none", 0.5f);
            Assert.False(src[1].isPlaying);
        }
    }

    public class StartSceneSoundTests : StartSceneTest
    {
        /// <summary>
        /// The second PlayClip of the 1 s clip, 0.5 s into the first, is expected to be dropped:
        /// had it played, it would still sound at 1.1 s. The manager survives the scene load while
        /// the canvas does not.
        /// </summary>
        [Fact]
        public void KeepsItsSourcesAcrossScenesAndDropsRepeats()
        {
            Build();
            sound.clips["hit"] = Clip("hit");
            sound.PlayClip("hit");
            Host.Run(0.5f);
            sound.PlayClip("hit");
            SceneManager.LoadScene("Game");
            Host.Run(0.6f);
            // Null comparison uses Unity's destroyed-object check.
            Assert.True(sound != null && canvas == null);
            Assert.Same(src[1], sound.soundSource);
            Assert.False(sound.soundSource.isPlaying);
            sound.sfxs.Add(Clip("uiClick"));
            SoundManager.PlaySound("uiClick");
            Assert.True(sound.soundSource.isPlaying);
        }

        /// <summary>
        /// A second SoundManager destroys itself within one step and instance stays on the first.
        /// </summary>
        [Fact]
        public void DuplicateDestroysItself()
        {
            Build();
            SoundManager copy = new GameObject("Copy").AddComponent<SoundManager>();
            Host.Step();
            Assert.True(copy == null);
            Assert.Same(sound, SoundManager.instance);
        }

        /// <summary>
        /// PlayRapid lowers music to 0.25 while the 1 s clip plays and restores 1 by 1.1 s;
        /// StopRapidPlay restores it at once and stops the sound source.
        /// </summary>
        [Fact]
        public void RapidDucksMusicUntilTheClipEnds()
        {
            Build();
            sound.clips["r"] = Clip("r");
            sound.PlayRapid("r", 0.5f);
            Host.Run(0.9f);
            Assert.Equal(0.25f, sound.musicSource.volume);
            Host.Run(0.2f);
            Assert.Equal(1f, sound.musicSource.volume);
            sound.PlayRapid("r", 0.5f);
            sound.StopRapidPlay();
            Assert.Equal(1f, sound.musicSource.volume);
            Assert.False(sound.soundSource.isPlaying);
        }

        /// <summary>
        /// sfxs is searched before realTimeSFXs, so the shared name x returns the sfxs clip; an
        /// unknown name gives null.
        /// </summary>
        [Fact]
        public void GetSFXLooksInSfxsFirstAndMusicOffMutes()
        {
            Build();
            AudioClip first = Clip("x"), real = Clip("y");
            sound.sfxs.Add(first);
            sound.realTimeSFXs.AddRange(new[] { Clip("x"), real });
            Assert.Same(first, sound.GetSFX("x"));
            Assert.Same(real, sound.GetSFX("y"));
            Assert.Null(sound.GetSFX("z"));
            sound.musicOn = false;
            Assert.True(sound.musicSource.mute);
        }
    }

    public class StartSceneAdTests : StartSceneTest
    {
        /// <summary>
        /// While an interstitial shows, time and audio are paused; after the hide callback both
        /// return and a new interstitial is loaded. The 31 s wait passes the spacing that
        /// InterstitialRefused shows is still in force at 29 s.
        /// </summary>
        [Fact]
        public void InterstitialPausesGameThenRewardedPays()
        {
            Build();
            // One step lets the first ads load before showing.
            Host.Step();
            bool hidden = false;
            ADManager.ShowInterstitialAd("level_end", () => hidden = true);
            Assert.True(Time.timeScale == 0f && AudioListener.pause);
            Host.Step();
            Assert.True(hidden);
            Assert.True(Time.timeScale == 1f && !AudioListener.pause);
            Assert.True(MaxSdk.IsInterstitialReady(Id));
            Assert.Equal(1, PlayerPrefs.GetInt("MusicOn"));
            Host.Run(31f);
            bool? paid = null;
            ADManager.ShowRewardedAd(r => paid = r, "revive");
            Host.Step();
            Assert.True(paid);
            Assert.Equal(1f, Time.timeScale);
        }

        /// <summary>
        /// An interstitial is refused when none loaded, when ads are disabled, or 29 s after a
        /// previous one; the callback never runs and time stays at 1.
        /// </summary>
        [Theory]
        [InlineData("notLoaded")]
        [InlineData("adsOff")]
        [InlineData("pause")]
        public void InterstitialRefused(string why)
        {
            // Set before Build so the first load already fails.
            MaxSdk.FailLoads = why == "notLoaded";
            Build();
            ads.enableAds = why != "adsOff";
            Host.Step();
            if (why == "pause")
            {
                ADManager.ShowInterstitialAd("first");
                Host.Run(29f);
            }
            bool hidden = false;
            ADManager.ShowInterstitialAd("second", () => hidden = true);
            Host.Step();
            Assert.False(hidden);
            Assert.Equal(1f, Time.timeScale);
        }

        /// <summary>
        /// After 400 s of failures the next retry lands at 470 s for interstitials and 620 s for
        /// rewarded ads: not ready 1 s before, ready 0.5 s after.
        /// </summary>
        [Theory]
        [InlineData(false, 470f)]
        [InlineData(true, 620f)]
        public void FailedLoadsRetryWithBackOff(bool rewarded, float retryAt)
        {
            Func<bool> ready = () => rewarded ? MaxSdk.IsRewardedAdReady(Id) : MaxSdk.IsInterstitialReady(Id);
            MaxSdk.FailLoads = true;
            Build();
            Host.Run(400f, 0.5f);
            MaxSdk.FailLoads = false;
            Host.Run(retryAt - 401f, 0.5f);
            Assert.False(ready());
            Host.Run(1.5f, 0.5f);
            Assert.True(ready());
        }

        /// <summary>
        /// A completed rewarded ad gives true, a skipped reward false, and a call after the reload
        /// was made to fail false again; time returns to 1.
        /// </summary>
        [Fact]
        public void RewardedClosedWithoutRewardGivesFalse()
        {
            Build();
            Host.Step();
            List<bool> results = new List<bool>();
            ADManager.ShowRewardedAd(results.Add, "coins");
            Host.Run(31f);
            MaxSdk.SkipReward = MaxSdk.FailLoads = true;
            ADManager.ShowRewardedAd(results.Add, "coins");
            Host.Step();
            ADManager.ShowRewardedAd(results.Add, "MAX_REVENUE");
            Host.Step();
            Assert.Equal(new[] { true, false, false }, results);
            Assert.Equal(1f, Time.timeScale);
        }
    }
}
