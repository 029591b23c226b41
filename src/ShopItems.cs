using System;
using System.Collections.Generic;
using UnityEngine;

// The "Shop" resource: the skins of every shop item; as shipped, one rod (the training rod) with one skin.
public class ShopItems : ScriptableObject
{
	[Serializable]
	public class Item
	{
		public List<SkinSettings> skinSettings = new List<SkinSettings> { ScriptableObject.CreateInstance<SkinSettings>() };
	}

	public List<Item> fishingRodItems = new List<Item> { new Item() };
}
