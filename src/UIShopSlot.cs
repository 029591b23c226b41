/*
 * Shop cell bound to one UIShopItem. It shows a flag for video progress or a required level. A
 * press highlights the item when it can be bought, and otherwise flashes the cell outline.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;
using DG.Tweening;

public class UIShopSlot : UISelectableItem 
{
	public UIShopItem item;
	public UIShopPage page;
	public UIShop shop;
	public CanvasGroup videoFlagGroup;
	public TextMeshProUGUI videosText;
	public CanvasGroup levelRequiredGroup;
	public TextMeshProUGUI levelRequiredText;
	Tween exitShopTween;
	public void InitalizeSlot(UIShopItem fill){
		item = fill;
		// Only items that can be bought are visualised by the shop when the slot is filled.
		if(fill.IsAvailableToBuy()){
			shop.VizualizeShopItem(item);
		}
	}
	public bool IsAvailableToBuy()
	{
		return item.IsAvailableToBuy();
	}
	public bool isAvailableToSelect()
	{
		return item.unlocked;
	}
	public void EnableVideoFlag(){
		videosText.text = item.videosWatched + "/" + item.requiredWatchedVideos;
		Color magenta = new Color(0.79296875f, 0.08203125f, 0.69140625f, 1);
		Color darkBlue = new Color(0.36328125f, 0.63671875f, 1, 1);
		if(item.switchedFromLevelToVideo){
			videoFlagGroup.GetComponent<Image>().color = darkBlue;
		} else {
			videoFlagGroup.GetComponent<Image>().color = magenta;
		}
		// Items switched from the level rule to videos show this prompt instead of a count.
		// Otherwise, 3 of 3 reads "ALMOST THERE!" and 1 of 3 reads "1/3".
		if(item.switchedFromLevelToVideo)videosText.text = "Unlock? :)";
		else videosText.text = item.videosWatched == item.requiredWatchedVideos ? "ALMOST THERE!" : item.videosWatched + "/" + item.requiredWatchedVideos;
	}
	public void EnableLevelFlag(bool show)
	{
		if(show)levelRequiredText.text = "Pass lvl " + item.requiredLevelToPass;
		// The fade takes half a second on unscaled time.
		levelRequiredGroup.DOFade(show ? 1 : 0, 0.5f).SetUpdate(true);
		// The flag takes input only while it is shown and GalneTra.ShopUI.IsAvailableNowWithCount
		// is false.
		levelRequiredGroup.interactable = show && !GalneTra.ShopUI.IsAvailableNowWithCount();
	}
	public override void HighlightSlot()
	{
		if(item.unlocked)
		{
			ShopSkinsUI.Instance.OnShopItemSelected(item);
		}
		else {
			ShopSkinsUI.Instance.ShowDescription(item, this);
		}
	}
	public void VizualizeUnlock()
	{
		shop.LoadSkinFromShopItem(item);
	}
	public override void OnPointerDown(PointerEventData eventData){
		if(IsAvailableToBuy()){
			Go.HapticsManager.LightImpact();
			HighlightSlot();
		} else {
			// Clearing first stops any running flash and restores full alpha, so the new flash
			// starts solid.
			ClearOutlineCycle();
			SetOutline(true);
		}	
	}
	Tween outlineCycle;
	public void ClearOutlineCycle()
	{
		outlineCycle.Kill();
		highlight.color = new Color(highlight.color.r, highlight.color.g, highlight.color.b, 1);
	}
	// The highlight serves as the outline; shown, it flashes twice.
	public void SetOutline(bool show)
	{
		highlight.gameObject.SetActive(show);
		// Four 0.15 s yoyo loops fade out and back twice, ending opaque.
		if (show) outlineCycle = highlight.DOFade(0, 0.15f).SetLoops(4, LoopType.Yoyo);
	}
	public void SetWatchedVideosCount(int count)
	{
		item.videosWatched = count;
		EnableVideoFlag();
	}
	public void Select(bool exitOnDoubleSelect = true)
	{
		// Clears both locks, so IsAvailableToBuy becomes true and HighlightSlot takes its unlocked
		// branch.
		item.unlocked = true;
		item.onlyForVideo = false;
		item.onlyForPassedLevel = false;
		ShopSkinsUI.Instance.OnShopItemSelected(item);
		HighlightSlot();
	}
}
