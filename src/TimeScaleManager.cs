/*
 * Pauses by setting Time.timeScale to zero and later restores the last nonzero scale.
 */
using UnityEngine;

public class TimeScaleManager
{
	public static TimeScaleManager instance = new TimeScaleManager();

	private float savedTimeScale = 1f;

	public void StopGameTime()
	{
		// Skipping this when the scale is already 0 keeps a second stop from saving 0 and leaving
		// time frozen after start.
		if (Time.timeScale > 0f)
			savedTimeScale = Time.timeScale;
		Time.timeScale = 0f;
	}

	public void StartGameTime()
	{
		Time.timeScale = savedTimeScale;
	}
}
