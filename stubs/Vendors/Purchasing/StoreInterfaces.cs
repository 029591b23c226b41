// Stand-in for Unity IAP's store interfaces (UnityEngine.Purchasing, UnityEngine.Purchasing.Extension, and the Windows
// store's IWindowsIAP), written for this project's build; not the maker's code.
using System;

namespace UnityEngine.Purchasing
{
    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
        void InitiatePurchase(string productId);
        void ConfirmPendingPurchase(Product product);
    }

    public interface IExtensionProvider
    {
    }
}

namespace UnityEngine.Purchasing.Extension
{
    // Factory.cs imports this namespace.
    public interface IPurchasingModule
    {
    }
}

namespace UnityEngine.Purchasing.Default
{
    public interface IWindowsIAP
    {
    }
}
