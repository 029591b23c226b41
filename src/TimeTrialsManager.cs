using UnityEngine;

// The time-trial clock, counted from the start of the trial.
public class TimeTrialsManager : MonoBehaviour
{
	public static TimeTrialsManager instance;
	public float startTime;

	private void Awake()
	{
		instance = this;
		startTime = Time.time;
	}

	public float GetTimeCurrent()
	{
		return Time.time - startTime;
	}
}
