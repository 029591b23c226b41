/*
 * Holds the current Level and exposes the most recently awakened instance through a static field.
 */
using UnityEngine;

public class LevelSettings : MonoBehaviour
{
	public static LevelSettings instance;
	public Level currentLevel;

	private void Awake()
	{
		instance = this;
	}
}
