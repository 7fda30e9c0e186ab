// Stand-in for Unity IAP (UnityEngine.Purchasing), a billing service: it answers unpaid. Initialize calls
// OnInitialized, a frame later, with the products that were configured, none with a receipt; InitiatePurchase
// calls OnPurchaseFailed. Only a test's own call to StoreStandIn.ApproveNextPurchase lets the next purchase
// through, which then reaches ProcessPurchase as a real store's would. Nothing restores purchases.
using System;
using System.Collections.Generic;
using StandIn;
using UnityEngine.Purchasing.Extension;

namespace StandIn
{
    /// <summary>The test's handle on the billing stand-in.</summary>
    public static class StoreStandIn
    {
        internal static bool approveNext;
        /// <summary>Lets the next purchase through to ProcessPurchase (for tests only).</summary>
        public static void ApproveNextPurchase() => approveNext = true;
        /// <summary>Products asked for, in order.</summary>
        public static readonly List<string> Requested = new List<string>();
        static StoreStandIn() => Engine.ResetActions.Add(() => { approveNext = false; Requested.Clear(); });
    }
}

namespace UnityEngine.Purchasing.Extension
{
    public interface IPurchasingModule { }
    public interface IStoreExtension { }
}

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum InitializationFailureReason { }
    public enum PurchaseFailureReason { PaymentDeclined = 5 }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) => new ConfigurationBuilder();
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition(id, id, type));
            return this;
        }
    }

    public class ProductDefinition
    {
        public string id { get; }
        public string storeSpecificId { get; }
        public ProductType type { get; }
        public ProductDefinition(string id, string storeSpecificId, ProductType type)
        {
            this.id = id;
            this.storeSpecificId = storeSpecificId;
            this.type = type;
        }
    }

    public class Product
    {
        public ProductDefinition definition { get; }
        /// <summary>
        /// Always true in this stub; in Unity IAP a product that the store does not recognise or
        /// cannot sell reports false.
        /// </summary>
        public bool availableToPurchase => true;
        public bool hasReceipt { get; internal set; }
        internal Product(ProductDefinition d) { definition = d; }
    }

    public class ProductCollection
    {
        readonly List<Product> list = new List<Product>();
        internal ProductCollection(IEnumerable<ProductDefinition> defs) { foreach (var d in defs) list.Add(new Product(d)); }
        public Product WithID(string id) => list.Find(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }
        internal PurchaseEventArgs(Product p) { purchasedProduct = p; }
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IStoreListener
    {
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store(listener, builder.products);
            // Initialization never fails in this stub, so OnInitializeFailed is never called,
            // whereas Unity IAP calls it when the store cannot be reached or no products are
            // available.
            Engine.NextFrame(() => listener.OnInitialized(store, store));
        }

        class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            readonly IStoreListener listener;
            public ProductCollection products { get; }
            public Store(IStoreListener listener, List<ProductDefinition> defs)
            {
                this.listener = listener;
                products = new ProductCollection(defs);
            }
            public void InitiatePurchase(Product product)
            {
                if (product == null) return;
                StoreStandIn.Requested.Add(product.definition.id);
                if (!StoreStandIn.approveNext)
                {
                    Engine.NextFrame(() => listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined));
                    return;
                }
                StoreStandIn.approveNext = false;
                product.hasReceipt = true;
                Engine.NextFrame(() => listener.ProcessPurchase(new PurchaseEventArgs(product)));
            }
            public T GetExtension<T>() where T : IStoreExtension => this is T t ? t : default;
            /// <summary>
            /// Reports false a frame later with no ProcessPurchase call, where a real App Store
            /// restore passes each owned purchase through ProcessPurchase.
            /// </summary>
            public void RestoreTransactions(Action<bool> callback) => Engine.NextFrame(() => callback(false));
        }
    }
}
