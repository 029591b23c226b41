public class RemoteConfig
{
	public static RemoteConfig Instance = new RemoteConfig();

	// Ads run unless the remote config turns them off.
	public bool isAdEnabled = true;
}
