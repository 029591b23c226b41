/// <summary>
/// Shows the main menu banner for the stored ad unit id through MaxSdk, using one shared instance.
/// </summary>
public class BannerManager
{
	public static BannerManager instance = new BannerManager();

	public string adUnitId;

	public void ShowMainMenuBanner()
	{
		MaxSdk.ShowBanner(adUnitId);
	}
}
