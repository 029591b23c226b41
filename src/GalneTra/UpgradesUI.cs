/*
 * Lists the upgrade assets found in Resources and buys one level of an upgrade when the player's
 * money allows it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GalneTra
{
	public static class UpgradesUI
	{
		public class Entry
		{
			public Upgrade upgrade;

			/// <summary>
			/// When an upgrade has grades, the grade at the current level sets the price; otherwise
			/// gradePrice does.
			/// </summary>
			public int Price => (int)(upgrade.grades.Count > 0 ? upgrade.grades[upgrade.currentLevel].price : upgrade.gradePrice);

			public string upgradeValue => upgrade.GetUpgradeValue().ToString();

			public bool CanIGetUpgrade()
			{
				return upgrade.currentLevel < upgrade.maxLevel && ProgressManager.Instance.totalMoney >= Price;
			}
		}

		// The Upgrade assets under Resources "Upgrades/", in order.
		public static List<Entry> upgrades => Resources.LoadAll<Upgrade>("Upgrades").Select(u => new Entry { upgrade = u }).ToList();

		public static void PurchaseUpgrade(int i)
		{
			// Each read of upgrades builds a fresh list, so i indexes that list, but the level
			// rise lands on the shared Upgrade asset.
			Entry entry = upgrades[i];
			if (!entry.CanIGetUpgrade())
				return;
			// The money is taken before the level rises, so the player pays the price of the
			// current level.
			ProgressManager.Instance.totalMoney -= entry.Price;
			entry.upgrade.currentLevel++;
		}
	}
}
