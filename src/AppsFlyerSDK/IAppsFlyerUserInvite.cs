/*
 * Callbacks for an invite link being generated or failing, plus store-link generation.
 */
namespace AppsFlyerSDK
{
    public interface IAppsFlyerUserInvite
    {
        void onInviteLinkGenerated(string link);

        void onInviteLinkGeneratedFailure(string error);

        void onOpenStoreLinkGenerated(string link);
    }
}
