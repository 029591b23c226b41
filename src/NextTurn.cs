// Time the next turn waits for weapons still in play.
public static class NextTurn
{
	public static float weaponTime;

	public static void InjectWeaponTime(float time)
	{
		weaponTime += time;
	}
}
