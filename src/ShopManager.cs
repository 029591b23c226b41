/*
 * Static access point to the shop's resource icons and skin slots.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShopManager : MonoBehaviour
{
	public static ShopManager inst;

	public Sprite[] resourceIcons;

	public List<ShopSlot> skinSlots;

	private void Awake()
	{
		inst = this;
	}
}
