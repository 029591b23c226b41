using System.Linq;
using UnityEngine;

namespace GalneTra
{
	public static class ShopUI
	{
		// True while a shop slot holds a locked item that can be bought now.
		public static bool IsAvailableNowWithCount()
		{
			return Object.FindObjectsOfType<UIShopSlot>().Any(s => !s.item.unlocked && s.IsAvailableToBuy());
		}
	}
}
