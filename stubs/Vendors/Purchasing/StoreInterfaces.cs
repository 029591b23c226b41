// Stand-in for Unity IAP's store interfaces (UnityEngine.Purchasing, UnityEngine.Purchasing.Extension, and the Windows
// store's IWindowsIAP), written for this project's build; not the maker's code.
using System;

namespace UnityEngine.Purchasing
{
    /// <summary>What the game implements (IAPManager) to hear from the store.</summary>
    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    /// <summary>What the store hands the listener once initialized.</summary>
    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
        void InitiatePurchase(string productId);
        void ConfirmPendingPurchase(Product product);
    }

    /// <summary>Gives store-specific extensions; this stand-in store has none.</summary>
    public interface IExtensionProvider
    {
    }
}

namespace UnityEngine.Purchasing.Extension
{
    /// <summary>A store module that ConfigurationBuilder.Instance takes (StandardPurchasingModule).</summary>
    public interface IPurchasingModule
    {
    }
}

namespace UnityEngine.Purchasing.Default
{
    /// <summary>The Windows store's interface that the game's Factory.Create returns (the game returns null: no backend).</summary>
    public interface IWindowsIAP
    {
    }
}
