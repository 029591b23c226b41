using UnityEngine;
using UnityEngine.UI;

public class PlayerFlow : MonoBehaviour
{
	public static PlayerFlow Instance;
	public Text moneyText;

	private void Awake()
	{
		Instance = this;
	}

	// Shows the money collected so far in this battle.
	public void DurningLevelCollectMoney()
	{
		moneyText.text = ProgressManager.Instance.MoneyInBattle.ToString();
	}
}
