/*
 * Refreshes two upgrade rows from GalneTra.UpgradesUI.upgrades: a notification when CanIGetUpgrade
 * is true, an ad button otherwise, plus value and level text.
 */
using UnityEngine;

public class UpgradesUI : MonoBehaviour
{
	public RectTransform[] notifications;
	public UIPerfectButton[] upgradeButton;
	public UIPerfectButton[] watchADButton;
	public TMPro.TextMeshProUGUI[] upgradeValue;
	public TMPro.TextMeshProUGUI[] levelText;
	public void Start () 
    {
    }
	
	public void CheckUpgradeAvailable () 
    {
		// The count is fixed at 2, so each array needs at least two entries.
		for(int i = 0; i < 2; i ++){
			notifications[i].gameObject.SetActive( GalneTra.UpgradesUI.upgrades[i].CanIGetUpgrade() == true);
			watchADButton[i].gameObject.SetActive(GalneTra.UpgradesUI.upgrades[i].CanIGetUpgrade() == false);
			upgradeButton[i].gameObject.SetActive(!watchADButton[i].gameObject.activeSelf);
			upgradeValue[i].text = GalneTra.UpgradesUI.upgrades[i].upgradeValue;
			// Levels are shown 1-based. With maxLevel 5, level 0 reads "lvl 1", level 4 reads "max
			// lvl", and level 5 or above reads "$$$".
			levelText[i].text = "lvl " + (GalneTra.UpgradesUI.upgrades[i].upgrade.currentLevel + 1);
			if(GalneTra.UpgradesUI.upgrades[i].upgrade.currentLevel == GalneTra.UpgradesUI.upgrades[i].upgrade.maxLevel - 1)
				levelText[i].text = "max lvl";
			else if(GalneTra.UpgradesUI.upgrades[i].upgrade.currentLevel >= GalneTra.UpgradesUI.upgrades[i].upgrade.maxLevel)
				levelText[i].text = "$$$";
		}
    }

	public void PurchaseUpgrade(int i)
	{
		GalneTra.UpgradesUI.PurchaseUpgrade(i);
	}
}
