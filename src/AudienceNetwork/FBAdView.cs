using UnityEngine;

namespace AudienceNetwork
{
    /// <summary>
    /// The delegate for when ad successfully loads.
    /// </summary>
    public delegate void FBAdViewBridgeCallback();

    /// <summary>
    /// Failure counterpart of the load callback; it carries the error text.
    /// </summary>
    public delegate void FBAdViewBridgeErrorCallback(string error);

    /// <summary>
    /// Internal forms add an int uniqueId ahead of the same payload.
    /// </summary>
    internal delegate void FBAdViewBridgeExternalCallback(int uniqueId);

    internal delegate void FBAdViewBridgeErrorExternalCallback(int uniqueId, string error);
}
