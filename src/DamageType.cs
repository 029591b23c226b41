/// <summary>
/// How an attack deals damage; grenade blasts use ForceAttack.
/// </summary>
public enum DamageType
{
	Normal,
	ForceAttack
}
