using UnityEngine;

namespace AudienceNetwork
{
    /// <summary>
    /// The delegate for when interstitial successfully loads.
    /// </summary>
    public delegate void FBInterstitialAdBridgeCallback();

    /// <summary>
    /// This follows the same pattern as the ad view delegates, where a failure passes error text.
    /// </summary>
    public delegate void FBInterstitialAdBridgeErrorCallback(string error);

    /// <summary>
    /// Internal forms take an int uniqueId before the same payload.
    /// </summary>
    internal delegate void FBInterstitialAdBridgeExternalCallback(int uniqueId);

    internal delegate void FBInterstitialAdBridgeErrorExternalCallback(int uniqueId, string error);
}
