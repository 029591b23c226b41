using System;
using System.Collections.Generic;
using UnityEngine;

// The "Shop" resource: the skins of every shop item.
public class ShopItems : ScriptableObject
{
	[Serializable]
	public class Item
	{
		public List<SkinSettings> skinSettings;
	}

	public List<Item> fishingRodItems;
}
