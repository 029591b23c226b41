/// <summary>
/// Eagerly created shared instance holding one flag, isADPlaying.
/// </summary>
public class Multiplayer
{
	public static Multiplayer Instance = new Multiplayer();

	public bool isADPlaying;
}
