/*
 * Implements Unity IAP's IStoreListener, whose callbacks the purchasing system invokes on
 * initialization, on failure and on each purchase. The controller and extension fields are static,
 * so all instances share them.
 */
using UnityEngine;
using UnityEngine.Purchasing;
public class IAPManager : MonoBehaviour, IStoreListener
{
	private static IStoreController m_StoreController;
	private static IExtensionProvider m_StoreExtensionProvider;
	public static IAPManager IAPCustomManager;
	private static string noadsProductID;
	private bool buyProductEventCatched;
	private bool restoreEventCached;
	void Start ()
	{
	}
	public void InitializePurchasing ()
	{
	}
	private bool IsInitialized ()
	{
		// default(bool) is false, so this reports not initialized whatever the static fields hold.
		return default(bool);
	}
	public void OnInitialized (IStoreController controller, IExtensionProvider extensions)
	{
	}
	public void OnInitializeFailed (InitializationFailureReason error)
	{
	}
	public void OnPurchaseFailed (Product product, PurchaseFailureReason failureReason)
	{
	}
	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs args)
	{
		// default(PurchaseProcessingResult) is Complete, which tells Unity IAP the purchase needs
		// no further processing.
		return default(PurchaseProcessingResult);
	}
	public void BuyProductID (string productId)
	{
	}
	public void RestorePurchases ()
	{
	}
}
