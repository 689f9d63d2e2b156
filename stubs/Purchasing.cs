// Stand-in for Unity IAP (UnityEngine.Purchasing, the billing service): only what src/InAppManager.cs calls.
// UnityPurchasing.Initialize answers OnInitialized synchronously with every added product available; a purchase
// answers unpaid (OnPurchaseFailed with PaymentDeclined) unless a test sets the stand-in-only
// UnityPurchasing.TestPays; Apple's RestoreTransactions answers true with nothing restored.
// Stand-in-only: UnityPurchasing.TestPays.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing.Extension
{
    public interface IStoreExtension
    {
    }
}

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        Subscription,
    }

    public enum PurchaseProcessingResult
    {
        Complete,
    }

    public enum PurchaseFailureReason
    {
        ProductUnavailable,
        PaymentDeclined,
    }

    public enum InitializationFailureReason
    {
        NoProductsAvailable,
    }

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
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IPurchasingModule
    {
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        static readonly StandardPurchasingModule s_instance = new StandardPurchasingModule();
        StandardPurchasingModule() { }
        public static StandardPurchasingModule Instance() { return s_instance; }
    }

    /// <summary>Store-specific ids of a product: collection initialiser { id, storeName, ... }.</summary>
    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        readonly Dictionary<string, string> m_byStore = new Dictionary<string, string>();

        public void Add(string id, params string[] stores)
        {
            foreach (string store in stores) m_byStore[store] = id;
        }

        internal string For(string store)
        {
            return m_byStore.TryGetValue(store, out string id) ? id : null;
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() { return m_byStore.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ProductDefinition
    {
        public string id { get; }
        public string storeSpecificId { get; }

        internal ProductDefinition(string id, string storeSpecificId)
        {
            this.id = id;
            this.storeSpecificId = storeSpecificId;
        }
    }

    public class Product
    {
        public ProductDefinition definition { get; }
        public bool availableToPurchase { get; }

        internal Product(ProductDefinition definition, bool availableToPurchase)
        {
            this.definition = definition;
            this.availableToPurchase = availableToPurchase;
        }
    }

    public class ProductCollection
    {
        readonly List<Product> m_products = new List<Product>();

        internal ProductCollection(IEnumerable<Product> products) { m_products.AddRange(products); }

        public Product WithID(string id)
        {
            return m_products.Find(p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }
        public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
    }

    public class ConfigurationBuilder
    {
        // The store this stand-in plays: its ids become storeSpecificId (the product id when it has none).
        const string StoreName = "GooglePlay";

        internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();

        ConfigurationBuilder() { }

        /// <summary>
        /// The modules are ignored, so the store is always the fixed StoreName, whereas Unity IAP
        /// picks the store from the module and platform.
        /// </summary>
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            return new ConfigurationBuilder();
        }

        /// <summary>
        /// type is ignored: this stub's ProductDefinition has no type, unlike Unity IAP's, which
        /// keeps it as definition.type.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            definitions.RemoveAll(d => d.id == id);
            definitions.Add(new ProductDefinition(id, storeIDs?.For(StoreName) ?? id));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>Stand-in only: when true, InitiatePurchase pays (ProcessPurchase); default false = unpaid.
        /// Nothing in the game or host sets it.</summary>
        public static bool TestPays;

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (listener == null) throw new ArgumentNullException(nameof(listener));
            if (builder == null || builder.definitions.Count == 0)
            {
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }
            var products = new List<Product>();
            foreach (ProductDefinition d in builder.definitions) products.Add(new Product(d, true));
            listener.OnInitialized(new StoreController(listener, new ProductCollection(products)), new ExtensionProvider());
        }
    }

    internal sealed class StoreController : IStoreController
    {
        readonly IStoreListener m_listener;

        public ProductCollection products { get; }

        public StoreController(IStoreListener listener, ProductCollection products)
        {
            m_listener = listener;
            this.products = products;
        }

        public void InitiatePurchase(Product product)
        {
            if (product == null) throw new ArgumentNullException(nameof(product));
            if (!product.availableToPurchase || products.WithID(product.definition.id) != product)
                m_listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
            else if (UnityPurchasing.TestPays)
                m_listener.ProcessPurchase(new PurchaseEventArgs(product));
            else
                m_listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
        }
    }

    internal sealed class ExtensionProvider : IExtensionProvider
    {
        public T GetExtension<T>() where T : IStoreExtension
        {
            object extension = typeof(T) == typeof(IAppleExtensions) ? new AppleExtensions() : null;
            return (T)extension;
        }
    }

    internal sealed class AppleExtensions : IAppleExtensions
    {
        public void RestoreTransactions(Action<bool> callback)
        {
            callback?.Invoke(true);
        }
    }
}
