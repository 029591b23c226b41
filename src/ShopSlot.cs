/*
 * Equip saves this slot's id as a HoldingSkin under J.Save.currentRodSkin through DataSaver.
 */
using UnityEngine;

public class ShopSlot : MonoBehaviour
{
	public int id;

	public void Equip()
	{
		DataSaver.Set(J.Save.currentRodSkin, new HoldingSkin { skinID = id });
	}
}
