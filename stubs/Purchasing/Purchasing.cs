// Stand-in for Unity IAP (UnityEngine.Purchasing), a billing service. There is no store here:
// initialization succeeds a frame later with the configured products and empty prices, and every
// purchase is declined as unpaid. Only a test's own call (PayForPurchases) makes the store pay.
using System.Collections.Generic;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable }
    public enum PurchaseFailureReason { PaymentDeclined }
    public enum InitializationFailureReason { }
    public enum PurchaseProcessingResult { Complete }

    public class ProductDefinition
    {
        public string id { get; }
        /// <summary>
        /// The product type is dropped in this stub.
        /// </summary>
        public ProductDefinition(string id, ProductType type) { this.id = id; }
    }

    public class ProductMetadata
    {
        /// <summary>
        /// Always empty in this stub, whereas Unity IAP fills in the store's localized price.
        /// </summary>
        public string localizedPriceString { get; } = "";
    }

    public class Product
    {
        internal Product(ProductDefinition definition) { this.definition = definition; }
        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; } = new ProductMetadata();
        /// <summary>
        /// Every product reports itself as purchasable in this stub.
        /// </summary>
        public bool availableToPurchase => true;
    }

    public class ProductCollection
    {
        readonly List<Product> products = new List<Product>();
        internal ProductCollection(IEnumerable<ProductDefinition> definitions) { foreach (var d in definitions) products.Add(new Product(d)); }
        public Product WithID(string id) => products.Find(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
        public Product purchasedProduct { get; }
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider { }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IGooglePlayConfiguration : IStoreConfiguration
    {
        void SetPublicKey(string key);
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
        readonly Config config = new Config();

        public static ConfigurationBuilder Instance(IPurchasingModule module) => new ConfigurationBuilder();
        public ConfigurationBuilder AddProducts(IEnumerable<ProductDefinition> definitions) { products.AddRange(definitions); return this; }
        public T Configure<T>() where T : IStoreConfiguration => (T)(object)config;

        class Config : IGooglePlayConfiguration
        {
            public void SetPublicKey(string key) { }
        }
    }

    public static class UnityPurchasing
    {
        static bool pays;

        /// <summary>For a test's own call only: the store then pays for every purchase.</summary>
        public static void PayForPurchases(bool value) { pays = value; }

        internal static void Reset() { pays = false; }

        /// <summary>
        /// Initialization always succeeds in this stub, so OnInitializeFailed is never called,
        /// unlike Unity IAP, where it can fail.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var controller = new Controller(listener, new ProductCollection(builder.products));
            Host.Later(() => listener.OnInitialized(controller, controller));
        }

        class Controller : IStoreController, IExtensionProvider
        {
            readonly IStoreListener listener;
            public ProductCollection products { get; }
            public Controller(IStoreListener listener, ProductCollection products) { this.listener = listener; this.products = products; }

            public void InitiatePurchase(Product product)
            {
                Debug.Log("Store: purchase of " + product.definition.id + (pays ? " paid" : " declined, unpaid"));
                if (pays) Host.Later(() => listener.ProcessPurchase(new PurchaseEventArgs(product)));
                else Host.Later(() => listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined));
            }
        }
    }
}

namespace UnityEngine.Purchasing.Extension
{
    public interface IPurchasingModule { }
    public interface IStoreConfiguration { }
}
