/*
 * Tab whose titles and click action come from LoadTab; SetTab(true) shows the active marker and
 * disables the button.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIShopTab : MonoBehaviour 
{
	public GameObject activeTab;
	public Button button;
	public TMPro.TextMeshProUGUI[] tabTitles;
	public void LoadTab(string title, Action buttonEvent){
		foreach(TMPro.TextMeshProUGUI tabTitle in tabTitles)
			tabTitle.text = title;

		// Clearing first means reloading replaces the action instead of stacking it.
		button.onClick.RemoveAllListeners();
		button.onClick.AddListener(delegate{buttonEvent();});
	}
	public void SetTab(bool enabled){
		button.interactable = !enabled;
		activeTab.SetActive(enabled);
	}
}
