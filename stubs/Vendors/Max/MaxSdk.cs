// Stand-in for AppLovin MAX's MaxSdk (global namespace), written for this project's build; not the maker's code.
// An ad network as a plain stand-in: it shows no ad and calls no server. It keeps, per ad unit id, whether an ad is
// loaded, and the banners' state. As with the real network, the callbacks (MaxSdkCallbacks) do not run inside the call
// that caused them: they are queued and delivered on the next frame the host runs (Host.Step), in the order raised.
// State (ready / not ready, banner shown) changes at once.
//   LoadInterstitial / LoadRewardedAd -> loaded now; Loaded event next frame (or, with FailLoads, not loaded and LoadFailed).
//   ShowInterstitial -> unloaded now; Displayed then Hidden next frame (FailedToDisplay if nothing was loaded).
//   ShowRewardedAd   -> unloaded now; Displayed, ReceivedReward, Hidden next frame (FailedToDisplay if nothing was loaded).
//   SetSdkKey / InitializeSdk -> OnSdkInitializedEvent next frame.
// Host side (tests): FailLoads, SkipReward, Reset(), DeliverPendingCallbacks(). Host.Reset() also resets it.
using System;
using System.Collections.Generic;

public static class MaxSdk
{
    public static bool FailLoads { get; set; }

    // Host side: the viewer closes rewarded ads before the reward.
    public static bool SkipReward { get; set; }

    public const int NoFillErrorCode = 204;

    public const int NotReadyErrorCode = -5201;

    public static string RewardLabel = "reward";
    public static int RewardAmount = 1;

    private class BannerState
    {
        public MaxSdkBase.BannerPosition position;
        public bool visible;
        public bool loaded;
        public readonly Dictionary<string, string> extraParameters = new Dictionary<string, string>();
        public readonly Dictionary<string, object> localExtraParameters = new Dictionary<string, object>();
    }

    private static readonly HashSet<string> loadedInterstitials = new HashSet<string>();
    private static readonly HashSet<string> loadedRewarded = new HashSet<string>();
    private static readonly Dictionary<string, BannerState> banners = new Dictionary<string, BannerState>();
    private static readonly Queue<Action> pending = new Queue<Action>();
    private static bool hookedToFrames;

    public static string SdkKey { get; private set; }
    public static bool IsInitialized { get; private set; }

    static MaxSdk()
    {
        UnityEngine.Host.OnReset += Reset;
    }

    // ---------------------------------------------------------------- start-up

    public static void SetSdkKey(string sdkKey)
    {
        SdkKey = sdkKey;
    }

    public static void InitializeSdk()
    {
        IsInitialized = true;
        MaxSdkBase.SdkConfiguration config = new MaxSdkBase.SdkConfiguration();
        config.IsSuccessfullyInitialized = true;
        config.SdkKey = SdkKey;
        Enqueue(delegate { MaxSdkCallbacks.RaiseSdkInitialized(config); });
    }

    // ---------------------------------------------------------------- interstitials

    public static void LoadInterstitial(string adUnitId)
    {
        string id = adUnitId;
        if (FailLoads)
        {
            loadedInterstitials.Remove(Key(id));
            Enqueue(delegate { MaxSdkCallbacks.RaiseInterstitialLoadFailed(id, NoFillErrorCode); });
            return;
        }
        loadedInterstitials.Add(Key(id));
        Enqueue(delegate { MaxSdkCallbacks.RaiseInterstitialLoaded(id); });
    }

    public static bool IsInterstitialReady(string adUnitId)
    {
        return loadedInterstitials.Contains(Key(adUnitId));
    }

    public static void ShowInterstitial(string adUnitId, string placement = null, string customData = null)
    {
        string id = adUnitId;
        if (!loadedInterstitials.Remove(Key(id)))
        {
            Enqueue(delegate { MaxSdkCallbacks.RaiseInterstitialFailedToDisplay(id, NotReadyErrorCode); });
            return;
        }
        Enqueue(delegate { MaxSdkCallbacks.RaiseInterstitialDisplayed(id); });
        Enqueue(delegate { MaxSdkCallbacks.RaiseInterstitialHidden(id); });
    }

    // ---------------------------------------------------------------- rewarded

    public static void LoadRewardedAd(string adUnitId)
    {
        string id = adUnitId;
        if (FailLoads)
        {
            loadedRewarded.Remove(Key(id));
            Enqueue(delegate { MaxSdkCallbacks.RaiseRewardedLoadFailed(id, NoFillErrorCode); });
            return;
        }
        loadedRewarded.Add(Key(id));
        Enqueue(delegate { MaxSdkCallbacks.RaiseRewardedLoaded(id); });
    }

    public static bool IsRewardedAdReady(string adUnitId)
    {
        return loadedRewarded.Contains(Key(adUnitId));
    }

    public static void ShowRewardedAd(string adUnitId, string placement = null, string customData = null)
    {
        string id = adUnitId;
        if (!loadedRewarded.Remove(Key(id)))
        {
            Enqueue(delegate { MaxSdkCallbacks.RaiseRewardedFailedToDisplay(id, NotReadyErrorCode); });
            return;
        }
        MaxSdkBase.Reward reward = new MaxSdkBase.Reward();
        reward.Label = RewardLabel;
        reward.Amount = RewardAmount;
        Enqueue(delegate { MaxSdkCallbacks.RaiseRewardedDisplayed(id); });
        if (!SkipReward) Enqueue(delegate { MaxSdkCallbacks.RaiseRewardedReceivedReward(id, reward); });
        Enqueue(delegate { MaxSdkCallbacks.RaiseRewardedHidden(id); });
    }

    // ---------------------------------------------------------------- banners (state only)

    public static void CreateBanner(string adUnitId, MaxSdkBase.BannerPosition bannerPosition)
    {
        string id = adUnitId;
        BannerState banner = Banner(id);
        banner.position = bannerPosition;
        banner.loaded = !FailLoads;
        if (FailLoads)
        {
            Enqueue(delegate { MaxSdkCallbacks.RaiseBannerLoadFailed(id, NoFillErrorCode); });
        }
        else
        {
            Enqueue(delegate { MaxSdkCallbacks.RaiseBannerLoaded(id); });
        }
    }

    public static void ShowBanner(string adUnitId)
    {
        Banner(adUnitId).visible = true;
    }

    public static void HideBanner(string adUnitId)
    {
        Banner(adUnitId).visible = false;
    }

    public static void SetBannerExtraParameter(string adUnitId, string key, string value)
    {
        Banner(adUnitId).extraParameters[key ?? string.Empty] = value;
    }

    public static void SetBannerLocalExtraParameter(string adUnitId, string key, object value)
    {
        Banner(adUnitId).localExtraParameters[key ?? string.Empty] = value;
    }

    public static void DeliverPendingCallbacks()
    {
        int count = pending.Count;
        for (int i = 0; i < count && pending.Count > 0; i++)
        {
            Action callback = pending.Dequeue();
            callback();
        }
    }

    public static void Reset()
    {
        FailLoads = false;
        SkipReward = false;
        RewardLabel = "reward";
        RewardAmount = 1;
        SdkKey = null;
        IsInitialized = false;
        loadedInterstitials.Clear();
        loadedRewarded.Clear();
        banners.Clear();
        pending.Clear();
        hookedToFrames = false;
        MaxSdkCallbacks.ClearSubscribers();
    }

    // ---------------------------------------------------------------- internals

    private static string Key(string adUnitId)
    {
        return adUnitId ?? string.Empty;
    }

    private static BannerState Banner(string adUnitId)
    {
        BannerState banner;
        string key = Key(adUnitId);
        if (!banners.TryGetValue(key, out banner))
        {
            banner = new BannerState();
            banners[key] = banner;
        }
        return banner;
    }

    private static void Enqueue(Action callback)
    {
        pending.Enqueue(callback);
        if (!hookedToFrames)
        {
            // Delivered from the host's per-frame pass (the same per-frame hook the tween stand-in uses).
            UnityEngine.Host.TweenUpdate -= OnFrame;
            UnityEngine.Host.TweenUpdate += OnFrame;
            hookedToFrames = true;
        }
    }

    private static void OnFrame(float scaledDeltaTime, float unscaledDeltaTime)
    {
        if (pending.Count > 0)
        {
            DeliverPendingCallbacks();
        }
    }
}
