/*
 * Outcome values and error kinds for deep-link results, including timeouts and HTTP failures.
 */
namespace AppsFlyerSDK
{
    public enum DeepLinkStatus
    {
        FOUND,
        NOT_FOUND,
        ERROR
    }

    public enum DeepLinkError
    {
        TIMEOUT,
        NETWORK,
        HTTP_STATUS_CODE,
        UNEXPECTED
    }
}
