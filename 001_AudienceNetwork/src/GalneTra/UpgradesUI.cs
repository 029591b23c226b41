using System.Collections.Generic;

namespace GalneTra
{
	public static class UpgradesUI
	{
		public class Entry
		{
			public Upgrade upgrade;

			public int Price => (int)(upgrade.grades.Count > 0 ? upgrade.grades[upgrade.currentLevel].price : upgrade.gradePrice);

			public string upgradeValue => upgrade.GetUpgradeValue().ToString();

			public bool CanIGetUpgrade()
			{
				return upgrade.currentLevel < upgrade.maxLevel && currency.GetMoneys(false) >= Price;
			}
		}

		public static ICurrency currency;

		public static List<Entry> upgrades = new List<Entry>();

		public static void PurchaseUpgrade(int i)
		{
			Entry entry = upgrades[i];
			if (!entry.CanIGetUpgrade())
				return;
			currency.RemoveMoneys(entry.Price);
			entry.upgrade.currentLevel++;
		}
	}
}
