/*
 * Marks the boss as defeated and stores the elapsed trial time from TimeTrialsManager. A second
 * call overwrites that time.
 */
using UnityEngine;

public class TimeTrialsGameManager : MonoBehaviour
{
	public static TimeTrialsGameManager instance;
	public bool bossDefeated;
	public float bossDefeatTime;

	private void Awake()
	{
		instance = this;
	}

	public void BossDefeated()
	{
		bossDefeated = true;
		bossDefeatTime = TimeTrialsManager.instance.GetTimeCurrent();
	}
}
