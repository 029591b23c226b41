/*
 * Two choices for how an email is encrypted: none or SHA256.
 */
namespace AppsFlyerSDK
{
    public enum EmailCryptType
    {
        EmailCryptTypeNone,
        EmailCryptTypeSHA256
    }
}
