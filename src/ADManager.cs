using System.Linq;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
///     Handles interstitial and rewarded video ads.
///     This is a singleton class and persists through scenes.
/// </summary>
public class ADManager : MonoBehaviour
{
    #region Properties

    public static ADManager instance;

    public bool mediationDebug;

    public bool enableAds;


    public string iosInterstitialAdUnitId;
    public string iosRewardedAdUnitId;
    public string iosBannerADUnitId;

    public string androidInterstitialAdUnitId;
    public string androidRewardedAdUnitId;
    public string androidBannerADUnitId;

    protected string interstitialAdUnitId;
    protected string rewardedAdUnitId;
    protected string bannerADUnitId;

    protected float ADtimeStamp;
    protected int retryAttempt;

    protected int rewardedRetryAttempt;
    public  bool  isADPlaying;
    protected bool isBannerShowing;

    protected bool   isEventFired;
    protected bool   isRewardRecived;
    protected string RunnedADPlacment;

    protected System.Action       onInterstitialHideCallback;
    protected System.Action<bool> rewardedCallback;

    #endregion

    #region Engine Methods

    // Use this for initialization
    public virtual void Awake()
    {
#if !UNITY_EDITOR
        instance = this;
        SetADUnitIds();
        InitializeSDKs();
        InitializeInterstitialAds();
        LoadInterstitial();
        InitializeBannerAds();
        CreateBanner();
        InitializeRewardedAds();
#endif
    }

    #endregion

    protected void SetADUnitIds()
    {
#if UNITY_EDITOR
#elif UNITY_ANDROID
        interstitialAdUnitId = androidInterstitialAdUnitId;
        rewardedAdUnitId     = androidRewardedAdUnitId;
        bannerADUnitId       = androidBannerADUnitId;
#elif UNITY_IPHONE
        interstitialAdUnitId = iosInterstitialAdUnitId;
        rewardedAdUnitId     = iosRewardedAdUnitId;
        bannerADUnitId       = iosBannerADUnitId;
#else
            interstitialAdUnitId = "DUMMY-ADS-ID";
            rewardedAdUnitId     = "DUMMY-ADS-ID";
            bannerADUnitId       = "DUMMY-ADS-ID";
#endif
    }

    private void InitializeSDKs()
    {
        MaxSdk.SetSdkKey("YOUR_MAX_SDK_KEY");
        MaxSdk.InitializeSdk();
        MaxSdkCallbacks.OnSdkInitializedEvent += (sdkConfiguration) => { };
    }

    public static void ShowRewardedAd(System.Action<bool> callback, string adPlacement)
    {
        instance.RunRewardedAd(callback, adPlacement);
    }

    public static void ShowInterstitialAd(string adPlacement, System.Action onHideCallback = null)
    {
        instance.RunInterstitialAd(adPlacement, onHideCallback);
    }

    protected void DisableConditionsForVideo()
    {
        TimeScaleManager.instance.StopGameTime();
        AudioListener.pause = true;
        isADPlaying = true;
        Multiplayer.Instance.isADPlaying = isADPlaying;
    }

    protected void EnableConditionsForVideo()
    {
        AudioListener.pause = false;
        TimeScaleManager.instance.StartGameTime();
        isADPlaying = false;
        Multiplayer.Instance.isADPlaying = isADPlaying;
    }

    /************* INTERSTITIAL ADS *************/

    private void InitializeInterstitialAds()
    {
        // Attach callback
        MaxSdkCallbacks.OnInterstitialLoadedEvent        += adID => OnInterstitialLoaded();
        MaxSdkCallbacks.OnInterstitialLoadFailedEvent    += (adUnitId, errorCode) => OnInterstitialLoadedFailed();
        MaxSdkCallbacks.OnInterstitialAdFailedToDisplayEvent += (adUnitId, errorCode) => OnInterstitialFailedToDisplay();
        MaxSdkCallbacks.OnInterstitialClickedEvent   += adID => OnInterstitialClicked();
        MaxSdkCallbacks.OnInterstitialHiddenEvent      += adID => OnInterstitialClosed();
    }

    public virtual void OnInterstitialLoaded()
    {
    }

    public virtual void OnInterstitialLoadedFailed()
    {
        // Retry after an interval that doubles with each failed attempt
        SetTimestamp(5f *
                     (1 << Mathf.Min(++retryAttempt, 5))); //caps the interval at 5 * 2^5 = 160 seconds
        Loading.instance.InvokeWait(LoadInterstitial, 5f * (1 << Mathf.Min(retryAttempt, 5)));
    }

    public virtual void OnInterstitialFailedToDisplay()
    {
        OnInterstitialClosed();
    }

    public virtual void OnInterstitialClicked()
    {
    }

    public virtual void OnInterstitialClosed()
    {
        LoadInterstitial();
        EnableConditionsForVideo();
        onInterstitialHideCallback?.Invoke();
        SoundManager.instance.SaveSoundState();
        SetTimestamp(30f);
    }

    public virtual void RunInterstitialAd(string adPlacement, System.Action onHideCallback = null)
    {
        if (!(enableAds && RemoteConfig.Instance.isAdEnabled) || !MaxSdk.IsInterstitialReady(interstitialAdUnitId) || !isTimeRefreshed() || adPlacement == null)
        {
            return;
        }

        Debug.LogError($"interstitial setting onhidecallback is null: {onHideCallback == null}");
        this.onInterstitialHideCallback = onHideCallback;

        try
        {
            MaxSdk.ShowInterstitial(interstitialAdUnitId, adPlacement);
        }
        catch
        {
            OnInterstitialClosed();
            return;
        }

        AnalyticsManager.instance.LogAdEvents("ads_event", Constants.AB_TEST_VARIANT, GameData.instance.advId,
            GameData.instance.networkId, "interstitial_view_attempt", adPlacement, adPlacement);
        DisableConditionsForVideo();
    }

    public virtual void LoadInterstitial()
    {
        MaxSdk.LoadInterstitial(interstitialAdUnitId);
    }

    /************* BANNER ADS *************/
    
    private void InitializeBannerAds()
    {
        // Banners are automatically sized to 320x50 on phones and 728x90 on tablets
        // You may call the utility method MaxSdkUtils.isTablet() to help with view sizing adjustments
        MaxSdkCallbacks.OnBannerAdLoadedEvent        += bannerID => OnBannedLoaded();
        MaxSdkCallbacks.OnBannerAdClickedEvent       += id => OnBannedClicked();
    }

    public virtual void OnBannedLoaded()
    {
        BannerManager.instance.ShowMainMenuBanner();
    }

    public virtual void OnBannedClicked()
    {
    }

    public virtual void CreateBanner()
    {
        MaxSdk.CreateBanner(bannerADUnitId, MaxSdkBase.BannerPosition.BottomCenter);
        BannerManager.instance.adUnitId = bannerADUnitId;
    }

    public virtual void DisableBanner()
    {
        LoadRewardedAd();
        MaxSdk.SetBannerExtraParameter(bannerADUnitId, "visible_position", "top_center");
        MaxSdk.SetBannerExtraParameter(bannerADUnitId, "pas_share", "0.50");
        MaxSdk.SetBannerExtraParameter(bannerADUnitId, "inline_api_header_bidding", "true");
        MaxSdk.SetBannerLocalExtraParameter(bannerADUnitId, "aps_signal", "ADD_APS_SIGNAL_FROM_APS_SDK_HERE");
        MaxSdk.HideBanner(bannerADUnitId);
    }

    /************* REWARDED ADS *************/
    private void InitializeRewardedAds()
    {
        MaxSdk.LoadRewardedAd(rewardedAdUnitId);
        MaxSdkCallbacks.OnRewardedAdLoadedEvent          += adID => OnRewardedLoaded();
        MaxSdkCallbacks.OnRewardedAdLoadFailedEvent      += (adUnitId, errorCode) => OnRewardedLoadedFailed();
        MaxSdkCallbacks.OnRewardedAdFailedToDisplayEvent += (adUnitId, errorCode) => OnRewardedFailedToDisplay();
        MaxSdkCallbacks.OnRewardedAdClickedEvent         += id => OnRewardedClicked();
        MaxSdkCallbacks.OnRewardedAdHiddenEvent          += id => OnRewardedClosed();
        MaxSdkCallbacks.OnRewardedAdReceivedRewardEvent  += (id, reward) => OnRewardRecived();
    }

    public virtual void OnRewardedLoaded()
    {
        rewardedRetryAttempt = 0;
    }

    public virtual void OnRewardedLoadedFailed()
    {
        // Retry after specified delay
        SetTimestamp(10f * (1 << Mathf.Min(++rewardedRetryAttempt, 5)));

#if UNITY_ANDROID
        Loading.instance.InvokeWait(LoadRewardedAd, 10f * (1 << Mathf.Min(rewardedRetryAttempt, 5)));
#else
        Loading.instance.InvokeWait(LoadRewardedAd, 10f * (1 << Mathf.Min(rewardedRetryAttempt, 5)));
#endif
    }

    public virtual void OnRewardedFailedToDisplay()
    {
        Loading.instance.InvokeBool(LoadRewardedAd);
        OnRewardedClosed();
    }

    public virtual void OnRewardedClicked()
    {
    }

    public virtual void OnRewardedClosed()
    {
        if (isEventFired == false)
        {
            return;
        }

        LoadRewardedAd();
        rewardedCallback?.Invoke(isRewardRecived);
        BannerManager.instance.ShowMainMenuBanner();
        EnableConditionsForVideo();
        SetTimestamp(30f);
    }

    public virtual void OnRewardRecived()
    {
        isRewardRecived = true;
    }

    /// <summary>
    /// Will play a rewarded video, if one is ready.
    /// </summary>
    public virtual void RunRewardedAd(System.Action<bool> callback, string adPlacement)
    {
        bool isForMaxRevenue = adPlacement != null && adPlacement.Contains("MAX_REVENUE");
        
        if ((!(enableAds && RemoteConfig.Instance.isAdEnabled) ||
            !MaxSdk.IsRewardedAdReady(rewardedAdUnitId)
            || !isTimeRefreshed()
            || adPlacement == null) && !isForMaxRevenue)
        {
            AnalyticsManager.instance.LogAdEvents("ads_event", Constants.AB_TEST_VARIANT, GameData.instance.advId,
                GameData.instance.networkId, "rewarded_adplacementempty", adPlacement, RunnedADPlacment);
            return;
        }
        
        RunnedADPlacment = adPlacement;

        Debug.Log($"callback : {callback} isnull : {this.rewardedCallback == null}");
        this.rewardedCallback = callback;
        Debug.Log($"callback : {callback} isnull : {this.rewardedCallback == null}");
        isEventFired = true;
        isRewardRecived = false;

        try
        {
            MaxSdk.ShowRewardedAd(rewardedAdUnitId, adPlacement);
        }
        catch
        {
            OnRewardedClosed();
            return;
        }

        DisableConditionsForVideo();
        AnalyticsManager.instance.LogAdEvents("ads_event", Constants.AB_TEST_VARIANT, GameData.instance.advId,
            GameData.instance.networkId, "rewarded_view_attempt", adPlacement, RunnedADPlacment);
    }
    
    protected void SetTimestamp(float seconds)
    {
        this.ADtimeStamp = seconds + Time.time;
    }

    protected bool isTimeRefreshed()
    {
        return Time.time >= this.ADtimeStamp;
    }

#region Ad Call Feedback Callbacks
    
    public virtual void LoadRewardedAd()
    {
        MaxSdk.LoadRewardedAd(rewardedAdUnitId);
    }

#endregion
}
