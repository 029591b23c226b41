// Stand-in for AppLovin MAX's MaxSdkCallbacks (global namespace), written for this project's build; not the maker's code.
// The static events the game's ADManager subscribes to. Handler shapes follow the game's subscribers:
// (adUnitId), (adUnitId, errorCode) for failures, (adUnitId, reward) for rewards, (sdkConfiguration) for start-up.
// MaxSdk raises them (see MaxSdk.cs); nothing here talks to a network.
using System;

/// <summary>
/// Holds the static ad events as plain multicast delegates; each internal Raise method invokes its
/// event only when a handler is attached, so raising with no subscribers does nothing, and
/// ClearSubscribers detaches every handler at once. Unlike the MAX SDK, which reports clicks,
/// nothing here raises the three clicked events.
/// </summary>
public static class MaxSdkCallbacks
{
    public static event Action<MaxSdkBase.SdkConfiguration> OnSdkInitializedEvent;

    public static event Action<string> OnInterstitialLoadedEvent;
    public static event Action<string, int> OnInterstitialLoadFailedEvent;
    public static event Action<string> OnInterstitialDisplayedEvent;
    public static event Action<string, int> OnInterstitialAdFailedToDisplayEvent;
    public static event Action<string> OnInterstitialClickedEvent;
    public static event Action<string> OnInterstitialHiddenEvent;

    public static event Action<string> OnRewardedAdLoadedEvent;
    public static event Action<string, int> OnRewardedAdLoadFailedEvent;
    public static event Action<string> OnRewardedAdDisplayedEvent;
    public static event Action<string, int> OnRewardedAdFailedToDisplayEvent;
    public static event Action<string> OnRewardedAdClickedEvent;
    public static event Action<string> OnRewardedAdHiddenEvent;
    public static event Action<string, MaxSdkBase.Reward> OnRewardedAdReceivedRewardEvent;

    public static event Action<string> OnBannerAdLoadedEvent;
    public static event Action<string, int> OnBannerAdLoadFailedEvent;
    public static event Action<string> OnBannerAdClickedEvent;

    internal static void RaiseSdkInitialized(MaxSdkBase.SdkConfiguration config) { if (OnSdkInitializedEvent != null) OnSdkInitializedEvent(config); }

    internal static void RaiseInterstitialLoaded(string id) { if (OnInterstitialLoadedEvent != null) OnInterstitialLoadedEvent(id); }
    internal static void RaiseInterstitialLoadFailed(string id, int code) { if (OnInterstitialLoadFailedEvent != null) OnInterstitialLoadFailedEvent(id, code); }
    internal static void RaiseInterstitialDisplayed(string id) { if (OnInterstitialDisplayedEvent != null) OnInterstitialDisplayedEvent(id); }
    internal static void RaiseInterstitialFailedToDisplay(string id, int code) { if (OnInterstitialAdFailedToDisplayEvent != null) OnInterstitialAdFailedToDisplayEvent(id, code); }
    internal static void RaiseInterstitialHidden(string id) { if (OnInterstitialHiddenEvent != null) OnInterstitialHiddenEvent(id); }

    internal static void RaiseRewardedLoaded(string id) { if (OnRewardedAdLoadedEvent != null) OnRewardedAdLoadedEvent(id); }
    internal static void RaiseRewardedLoadFailed(string id, int code) { if (OnRewardedAdLoadFailedEvent != null) OnRewardedAdLoadFailedEvent(id, code); }
    internal static void RaiseRewardedDisplayed(string id) { if (OnRewardedAdDisplayedEvent != null) OnRewardedAdDisplayedEvent(id); }
    internal static void RaiseRewardedFailedToDisplay(string id, int code) { if (OnRewardedAdFailedToDisplayEvent != null) OnRewardedAdFailedToDisplayEvent(id, code); }
    internal static void RaiseRewardedHidden(string id) { if (OnRewardedAdHiddenEvent != null) OnRewardedAdHiddenEvent(id); }
    internal static void RaiseRewardedReceivedReward(string id, MaxSdkBase.Reward reward) { if (OnRewardedAdReceivedRewardEvent != null) OnRewardedAdReceivedRewardEvent(id, reward); }

    internal static void RaiseBannerLoaded(string id) { if (OnBannerAdLoadedEvent != null) OnBannerAdLoadedEvent(id); }
    internal static void RaiseBannerLoadFailed(string id, int code) { if (OnBannerAdLoadFailedEvent != null) OnBannerAdLoadFailedEvent(id, code); }

    internal static void ClearSubscribers()
    {
        OnSdkInitializedEvent = null;
        OnInterstitialLoadedEvent = null;
        OnInterstitialLoadFailedEvent = null;
        OnInterstitialDisplayedEvent = null;
        OnInterstitialAdFailedToDisplayEvent = null;
        OnInterstitialClickedEvent = null;
        OnInterstitialHiddenEvent = null;
        OnRewardedAdLoadedEvent = null;
        OnRewardedAdLoadFailedEvent = null;
        OnRewardedAdDisplayedEvent = null;
        OnRewardedAdFailedToDisplayEvent = null;
        OnRewardedAdClickedEvent = null;
        OnRewardedAdHiddenEvent = null;
        OnRewardedAdReceivedRewardEvent = null;
        OnBannerAdLoadedEvent = null;
        OnBannerAdLoadFailedEvent = null;
        OnBannerAdClickedEvent = null;
    }
}
