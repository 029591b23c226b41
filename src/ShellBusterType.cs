/// <summary>
/// Enumeration of four kinds: Player, Enemy, Drop and KillerSkull.
/// </summary>
public enum ShellBusterType
{
	Player,
	Enemy,
	Drop,
	KillerSkull
}
