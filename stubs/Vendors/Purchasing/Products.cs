// Stand-in for Unity IAP's product types and result enums (UnityEngine.Purchasing), written for this project's build; not the maker's code.
// Plain data: what a product is, what a purchase event carries, and the reasons and results the store and listener exchange.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }

    public enum PurchaseProcessingResult
    {
        Complete,
        Pending
    }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable,
        ExistingPurchasePending,
        ProductUnavailable,
        UserCancelled,
        PaymentDeclined,
        Unknown
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable,
        NoProductsAvailable,
        AppNotKnown
    }

    public class ProductDefinition
    {
        public string id { get; private set; }
        public ProductType type { get; private set; }

        public override string ToString()
        {
            return id + " (" + type + ")";
        }
    }

    public class Product
    {
        public ProductDefinition definition { get; private set; }

        public override string ToString()
        {
            return "Product " + definition;
        }
    }

    public class ProductCollection
    {
    }

    public class PurchaseEventArgs
    {
    }
}
