/*
 * Holds battle money and total money counters behind a static instance.
 */
using UnityEngine;

public class ProgressManager : MonoBehaviour
{
	public static ProgressManager Instance;
	public int MoneyInBattle;
	public int totalMoney;

	private void Awake()
	{
		Instance = this;
	}
}
