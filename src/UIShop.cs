/*
 * Shop screen built on UIScreen that describes its stock as categories, each holding pages of
 * UIShopItem entries with their prices, a name, a flag, a colour and a choice of buttons.
 * VizualizeShopItem keeps a single live preview object under previewHolder and swaps it out
 * whenever another item is shown. LoadSkinFromShopItem reports the chosen item to listeners of
 * onItemSelected, together with the currentCategory index stored on the screen.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core;
using HC.Core;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIShop : UIScreen
{
	/// <summary>
	/// Groups the pages shown under one category name. Unlike pages and categoryName, selectedItem
	/// and categoryLoaded are hidden in the Inspector.
	/// </summary>
	[Serializable]
	public class ShopCategory
	{
		public ShopPage[] pages;

		[HideInInspector]
		public string selectedItem;

		[HideInInspector]
		public bool categoryLoaded;

		public string categoryName;
	}

	[Serializable]
	public class ShopPage
	{
		/// <summary>
		/// The numbers are given explicitly because Unity serializes enum fields as ints.
		/// Renumbering or reordering these members would change which button type existing scenes
		/// and prefabs load.
		/// </summary>
		public enum ButtonsType
		{
			FreeSkinAD = 0,
			FreeMoneysAD = 1,
			Hidden = 2
		}

		public int currentPriceID;

		public List<UIShopItem> items;

		public int[] price;

		/// <summary>
		/// Kept out of the Inspector, unlike the page's other settings.
		/// </summary>
		[HideInInspector]
		public UIShopPage pageUI;

		public string pageName;

		public Sprite pageFlag;

		public Color pageColor;

		public ButtonsType buttonsType;
	}

	public bool shareCategoriesSelectedItem;

	public ICurrency currencyInterface;

	public List<ShopCategory> categories;

	private bool shopFullyLoaded;

	private List<UIShopTab> tabs;

	private int currentPage;

	/// <summary>
	/// Passed to onItemSelected listeners as the item's category. It is 0 until something assigns
	/// it.
	/// </summary>
	private int currentCategory;

	private bool lastBuy;

	private UIShopItem sharedSelectedItem;

	[SerializeField]
	private RectTransform previewHolder;

	[SerializeField]
	private ParticleSystem selectEffect;

	[SerializeField]
	private TextMeshProUGUI lockedText;

	[SerializeField]
	private TextMeshProUGUI priceText;

	[SerializeField]
	private RectTransform shopButtonMarker;

	[SerializeField]
	private UIShopTab shopTabPrefab;

	[SerializeField]
	private HorizontalLayoutGroup shopTabHolder;

	[SerializeField]
	private GameObject pagePrefab;

	[SerializeField]
	private RectTransform pagesRect;

	[SerializeField]
	private ScrollRect scroll;

	[SerializeField]
	private List<Toggle> toggles;

	[SerializeField]
	private CanvasGroup buttonGroup;

	[SerializeField]
	private UIPerfectButton buyButton;

	[SerializeField]
	private UIPerfectButton watchADButton;

	[SerializeField]
	private UIPerfectButton videoSkinButton;

	public Button customEventButton;

	public Button exitButton;

	private bool isRunning;

	/// <summary>
	/// The single preview object that VizualizeShopItem creates and later destroys when it replaces
	/// it.
	/// </summary>
	private GameObject activePreview;

	private UIShopSlot currentPreviewSlot;

	private UIShopSlot currentVideoPreviewSlot;

	private UIShopSlot lastPreviewItem;

	private int swipe;

	private float xTemp;

	/// <summary>
	/// LoadSkinFromShopItem passes a UIShopItem where the event expects an ISkin, so UIShopItem
	/// must be usable as an ISkin for that call to compile.
	/// </summary>
	public event Action<ISkin, int> onItemSelected;

	private void OnEnable()
	{
	}

	public void PreloadAllCategories()
	{
	}

	private void LoadCategory(int categoryIndex, string unlockedItems, int currentLevel)
	{
	}

	private void CreatePages(int categoryIndex)
	{
	}

	public void ChangeCategory(int categoryIndex)
	{
	}

	private void EnableCatergoryPages(int categoryIndex)
	{
	}

	private void CreateCategoryTabs()
	{
	}

	private void LoadToggles(int categoryIndex)
	{
	}

	private void ChangeTab(int newTab)
	{
	}

	public void Buy(bool getMoneys)
	{
	}

	public void BuyInstantRandom(bool select, int category = 0, string eventType = "random_ads")
	{
	}

	public void BuyInstant(UIShopSlot slot, bool select, string eventType = "random_ads")
	{
	}

	public void BuyInstant(string itemName, bool select, string eventType = "random_ads")
	{
	}

	public void SelectItem(string item)
	{
	}

	public void SelectItem(UIShopSlot slotToSelect)
	{
	}

	public void GetSkinForADVideo()
	{
	}

	public void GetMoneysForADVideo()
	{
	}

	public void WatchItemVideo(UIShopSlot slot)
	{
	}

	public void PassWatchedVideo(UIShopSlot slot)
	{
	}

	public void AddMoneys(bool success)
	{
	}

	public void UnlockAll()
	{
	}

	public void ExitShop()
	{
	}

	public void Previews(UIShopSlot slot)
	{
	}

	public void VizualizeShopItem(UIShopItem item)
	{
		// Unity's object test is false both for an unassigned field and for an object that has
		// already been destroyed, so Destroy only runs on a live preview. Destroy takes effect at
		// the end of the frame, so the old and new previews coexist until then.
		if (activePreview)
			Destroy(activePreview);
		activePreview = item.InstantiatePreview();
		// Passing false for worldPositionStays keeps the preview's local position and rotation
		// relative to previewHolder. Its original world placement is not preserved.
		activePreview.transform.SetParent(previewHolder, false);
		// Replaces any prefab scale with a uniform one. For example, a previewScale of 1.5 gives a
		// localScale of (1.5, 1.5, 1.5).
		activePreview.transform.localScale = Vector3.one * item.previewScale;
	}

	// Hands the skin to the game through onItemSelected.
	public void LoadSkinFromShopItem(UIShopItem item)
	{
		// If nothing is subscribed, the null-conditional call does nothing and no error is raised.
		onItemSelected?.Invoke(item, currentCategory);
	}

	public void RunPreviewAnimation()
	{
	}

	public void VideoPreviewSelect(UIShopSlot slotToPreview)
	{
	}

	public void UnselectCurrentVideoPreview()
	{
	}

	public void EnableShopButtonMarker(bool active)
	{
	}

	public void RequestCustomButton(Action onClick)
	{
	}

	public void HideCustomButton()
	{
	}

	public void UpdateButtons()
	{
	}

	private void HideButtons(bool hide)
	{
	}

	private void UpdateLevelItemsToVideo(int category, int currentLevel)
	{
	}

	public void PlayBuyEffect(UIShopSlot slot)
	{
	}

	private void SetInteractive(bool interactive)
	{
	}

	public UIShopSlot GetItemSlot(string itemName)
	{
		return null;
	}

	public UIShopSlot GetRandomSlot(int category = 0, string[] bans = null)
	{
		return null;
	}

	public ShopCategory GetItemCategory(UIShopItem item)
	{
		return null;
	}

	public int GetItemCategoryIndex(UIShopItem item)
	{
		return default(int);
	}

	public int GetAvailablePages()
	{
		return default(int);
	}

	private UIShopSlot GetSlotByWeightPriority(List<UIShopSlot> slotsToSort)
	{
		return null;
	}

	public ShopCategory GetActualCategory()
	{
		return null;
	}

	public ShopPage GetActualPage()
	{
		return null;
	}

	public List<UIShopSlot> GetAllSlots(bool inactiveSlots = false)
	{
		return null;
	}

	public List<UIShopSlot> GetCategorySlots(int category, bool inactiveSlots = false)
	{
		return null;
	}

	public List<UIShopSlot> GetPageSlots(int category = 0, int page = 0)
	{
		return null;
	}

	public bool IsPageComplete(int category, int page, bool countVideoSlots = false)
	{
		return default(bool);
	}

	public void ImportShopData(string data, int category)
	{
	}

	public void ImportVideosWatched(int category)
	{
	}

	public void ImportPagesPrices()
	{
	}

	public string ExportShopData(int categoryIndex)
	{
		return null;
	}

	public string ExportSkinsWatchedVideos()
	{
		return null;
	}

	public string ExportPagesPrices()
	{
		return null;
	}

	public void SaveData()
	{
	}

	public void OnFingerRelease()
	{
	}

	public void OnFingerStartDrag()
	{
	}

	public void SwipePage(int pageID)
	{
	}

	public void OnFingerDrag()
	{
	}
}
