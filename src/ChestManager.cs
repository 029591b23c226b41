/*
 * Hides the chest notification object when HideChestNotification is called.
 */
using UnityEngine;

public class ChestManager : MonoBehaviour
{
	public GameObject chestNotification;

	public void HideChestNotification()
	{
		chestNotification.SetActive(false);
	}
}
