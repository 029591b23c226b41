using UnityEngine;

/// <summary>
/// Counts kills and helicopters for a run. Victory sets a flag that nothing here resets.
/// </summary>
public class Runner : MonoBehaviour
{
	public int enemyDeadFromPlayer;
	public int moneyForHeli;
	public int helicopterKilled;
	public int countHeli;
	public bool victory;

	public void PlusCountHeli()
	{
		countHeli++;
	}

	public void Victory()
	{
		victory = true;
	}
}
