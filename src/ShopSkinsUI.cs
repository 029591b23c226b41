/*
 * Shop skin screen. Selecting an item stores it and has UIShop load that item's skin.
 * ShowDescription fills the text with the item's name and moves the panel to the slot's position.
 */
using TMPro;
using UnityEngine;

public class ShopSkinsUI : MonoBehaviour
{
	public static ShopSkinsUI Instance;

	public UIShop shop;

	public RectTransform description;

	public TextMeshProUGUI descriptionText;

	public UIShopItem selectedItem;

	private void Awake()
	{
		Instance = this;
	}

	public void OnShopItemSelected(UIShopItem item)
	{
		selectedItem = item;
		shop.LoadSkinFromShopItem(item);
	}

	public void ShowDescription(UIShopItem item, UIShopSlot slot)
	{
		descriptionText.text = item.GetName();
		description.position = slot.transform.position;
		description.gameObject.SetActive(true);
	}
}
