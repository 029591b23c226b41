public static class FighterUtils
{
	// Flight speed of a thrown shell; a calculated throw takes this many seconds.
	public const float FRONT_SHELL_FLY_SPEED = 0.6f;
	public const float FRONT_SHOT_PATH_DIST_BEHAVIOR = 5f;
	public const float SHOT_PARABOLA_PATH_HEIGHT = 2f;
	public const float SHOT_PARABOLA_PATH_START_ANGLE = -45f;
	public const float SHOT_PARABOLA_PATH_END_ANGLE = 45f;
}
