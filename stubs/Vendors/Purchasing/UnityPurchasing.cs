// Stand-in for Unity IAP's set-up entry points and store (UnityEngine.Purchasing: UnityPurchasing, ConfigurationBuilder,
// StandardPurchasingModule), written for this project's build; not the maker's code.
// A store as a plain stand-in: it takes no money and calls no server. Any purchase it is asked for answers unpaid
// (IStoreListener.OnPurchaseFailed with PaymentDeclined). Only a test may turn StandInStore.PurchasesPaid on, after which
// purchases go through ProcessPurchase. Calls answer at once (synchronously).
using System;
using System.Collections.Generic;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing
{
    public class StandardPurchasingModule : IPurchasingModule
    {
        private static readonly StandardPurchasingModule instance = new StandardPurchasingModule();

        private StandardPurchasingModule() { }

        public static StandardPurchasingModule Instance()
        {
            return instance;
        }
    }

    public class ConfigurationBuilder
    {
        private readonly List<ProductDefinition> definitions = new List<ProductDefinition>();

        private ConfigurationBuilder() { }

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            return new ConfigurationBuilder();
        }

        public HashSet<ProductDefinition> products
        {
            get { return new HashSet<ProductDefinition>(definitions); }
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            return AddProduct(id, id, type);
        }

        public ConfigurationBuilder AddProduct(string id, string storeSpecificId, ProductType type)
        {
            definitions.RemoveAll(d => d.id == id);
            definitions.Add(new ProductDefinition(id, storeSpecificId, type));
            return this;
        }

        internal List<ProductDefinition> Definitions
        {
            get { return definitions; }
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>Makes a store of the builder's products and tells the listener (OnInitialized, or
        /// OnInitializeFailed(NoProductsAvailable) when no product was added).</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (listener == null)
            {
                throw new ArgumentNullException("listener");
            }
            if (builder == null || builder.Definitions.Count == 0)
            {
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }
            StandInStore store = new StandInStore(listener, builder.Definitions);
            listener.OnInitialized(store, store);
        }
    }

    /// <summary>The store that UnityPurchasing.Initialize hands out (as IStoreController and IExtensionProvider).</summary>
    public class StandInStore : IStoreController, IExtensionProvider
    {
        /// <summary>Test-only switch: while false (the default) every purchase fails with PaymentDeclined; while true a
        /// purchase of an available product is paid and goes to IStoreListener.ProcessPurchase. Nothing in the game or the
        /// stand-ins sets it; Host.Reset() puts it back to false.</summary>
        public static bool PurchasesPaid { get; set; }

        private readonly IStoreListener listener;
        private readonly ProductCollection productCollection;
        private readonly HashSet<string> pendingIds = new HashSet<string>();
        private int transactionCounter;

        static StandInStore()
        {
            UnityEngine.Host.OnReset += delegate { PurchasesPaid = false; };
        }

        internal StandInStore(IStoreListener listener, List<ProductDefinition> definitions)
        {
            this.listener = listener;
            List<Product> items = new List<Product>();
            foreach (ProductDefinition definition in definitions)
            {
                items.Add(new Product(definition, true));
            }
            productCollection = new ProductCollection(items);
        }

        public ProductCollection products
        {
            get { return productCollection; }
        }

        public void InitiatePurchase(string productId)
        {
            Product product = productCollection.WithID(productId);
            if (product == null)
            {
                // Not one of this store's products: answered with a product that cannot be bought.
                product = new Product(new ProductDefinition(productId, ProductType.Consumable), false);
            }
            InitiatePurchase(product);
        }

        public void InitiatePurchase(Product product)
        {
            if (product == null || !product.availableToPurchase || productCollection.WithID(product.definition.id) != product)
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
                return;
            }
            if (pendingIds.Contains(product.definition.id))
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.ExistingPurchasePending);
                return;
            }
            if (!PurchasesPaid)
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                return;
            }
            transactionCounter++;
            product.transactionID = "standin-" + transactionCounter;
            product.receipt = "{\"Store\":\"StandIn\",\"TransactionID\":\"" + product.transactionID + "\",\"Payload\":\"" + product.definition.storeSpecificId + "\"}";
            PurchaseProcessingResult result = listener.ProcessPurchase(new PurchaseEventArgs(product));
            if (result == PurchaseProcessingResult.Pending)
            {
                pendingIds.Add(product.definition.id);
            }
        }

        public void ConfirmPendingPurchase(Product product)
        {
            if (product != null)
            {
                pendingIds.Remove(product.definition.id);
            }
        }
    }
}
