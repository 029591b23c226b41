/*
 * Callbacks that receive conversion data and app-open attribution as strings, each paired with a
 * failure callback.
 */
namespace AppsFlyerSDK
{
    public interface IAppsFlyerConversionData
    {
        void onConversionDataSuccess(string conversionData);

        void onConversionDataFail(string error);

        void onAppOpenAttribution(string attributionData);

        void onAppOpenAttributionFailure(string error);
    }
}
