/*
 * The two buster kinds, InfantryBuster and ShieldBuster, numbered 0 and 1.
 */
namespace Common
{
	public enum BusterTypes
	{
		InfantryBuster,
		ShieldBuster
	}
}
