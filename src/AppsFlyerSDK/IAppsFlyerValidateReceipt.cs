/*
 * Callbacks that report a receipt validation result or its error as a string.
 */
namespace AppsFlyerSDK
{
    public interface IAppsFlyerValidateReceipt
    {
        void didFinishValidateReceipt(string result);

        void didFinishValidateReceiptWithError(string error);
    }
}
