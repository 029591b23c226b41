// Placeholder enemies are told apart by how many stats they carry.
public static class GameSettings
{
	public const int enemyTypeClassic = 4;
	public const int enemyTypeBig = 5;
}
