// Stand-in for Unity IAP, a billing service (not the service): it holds the products that the
// game configures, with the prices of the JSON file that STORE_PRICES_FILE names (by product id:
// text, amount, currency), and answers like a store that is never paid. Only a test's own call to
// StoreStandIn.PayNextPurchase makes the next purchase go through.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace UnityEngine.Purchasing
{
    using UnityEngine.Purchasing.Security;

    public enum ProductType { Consumable, NonConsumable, Subscription }

    public enum PurchaseProcessingResult { Complete, Pending }

    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }

    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    /// <summary>
    /// Unity IAP's controller also has ConfirmPendingPurchase and FetchAdditionalProducts; this one
    /// has neither.
    /// </summary>
    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreExtension { }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IGooglePlayStoreExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IStoreConfiguration { }

    public interface IGooglePlayConfiguration : IStoreConfiguration
    {
        void SetPublicKey(string key);
    }

    public interface IPurchasingModule { }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ProductDefinition
    {
        public string id { get; internal set; }
        public string storeSpecificId => id;
        public ProductType type { get; internal set; }
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get; internal set; }
        public string localizedTitle { get; internal set; }
        public string localizedDescription { get; internal set; }
        public string isoCurrencyCode { get; internal set; }
        public decimal localizedPrice { get; internal set; }
    }

    public class ProductCollection
    {
        internal readonly List<Product> list = new List<Product>();

        public Product[] all => list.ToArray();

        public Product WithID(string id) => list.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }

        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
    }

    public class ConfigurationBuilder
    {
        class GooglePlayConfiguration : IGooglePlayConfiguration
        {
            public void SetPublicKey(string key) { }
        }

        internal readonly List<(string id, ProductType type)> products = new List<(string, ProductType)>();

        public static ConfigurationBuilder Instance(IPurchasingModule module) => new ConfigurationBuilder();

        /// <summary>
        /// Any T that GooglePlayConfiguration does not implement throws InvalidCastException here.
        /// Unity IAP returns the configuration for the requested store instead.
        /// </summary>
        public T Configure<T>() where T : IStoreConfiguration => (T)(object)new GooglePlayConfiguration();

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add((id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>The store answers one frame later: first the products it owns come back as
        /// restores, then OnInitialized.</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = Engine.Service<StoreStandIn>();
            store.listener = listener;
            var file = Environment.GetEnvironmentVariable("STORE_PRICES_FILE");
            // Without the file, every product has no price text, amount or currency code, where a
            // real store fills these from its catalogue.
            var prices = !string.IsNullOrEmpty(file) && File.Exists(file) ? JsonDocument.Parse(File.ReadAllText(file)).RootElement : default;
            foreach (var (id, type) in builder.products)
            {
                var product = new Product();
                product.definition.id = id;
                product.definition.type = type;
                product.metadata.localizedTitle = id;
                product.metadata.localizedDescription = id;
                if (prices.ValueKind == JsonValueKind.Object && prices.TryGetProperty(id, out var price))
                {
                    product.metadata.localizedPriceString = price.GetProperty("text").GetString();
                    product.metadata.localizedPrice = price.GetProperty("amount").GetDecimal();
                    product.metadata.isoCurrencyCode = price.GetProperty("currency").GetString();
                }
                store.products.list.Add(product);
            }
            Engine.NextFrame(() =>
            {
                foreach (var p in store.products.list.Where(p => store.owned.Contains(p.definition.id))) store.Deliver(p);
                listener.OnInitialized(store, store);
            });
        }
    }

    /// <summary>The store's side: the products with their prices, and what this player owns.</summary>
    public class StoreStandIn : IStoreController, IExtensionProvider, IGooglePlayStoreExtensions
    {
        internal IStoreListener listener;
        internal readonly ProductCollection products = new ProductCollection();
        internal readonly HashSet<string> owned = new HashSet<string>();
        bool payNext;
        int transactions;

        ProductCollection IStoreController.products => products;

        /// <summary>A test's call: the next purchase is paid.</summary>
        public static void PayNextPurchase() => Engine.Service<StoreStandIn>().payNext = true;

        public void InitiatePurchase(Product product)
        {
            bool paid = payNext;
            payNext = false;
            Engine.NextFrame(() =>
            {
                if (!paid)
                {
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                    return;
                }
                if (product.definition.type != ProductType.Consumable) owned.Add(product.definition.id);
                Deliver(product);
            });
        }

        internal void Deliver(Product product)
        {
            var data = JsonSerializer.Serialize(new Dictionary<string, object>
            {
                ["orderId"] = "order." + (++transactions),
                ["productId"] = product.definition.id,
                ["purchaseState"] = 0,
            });
            // This is a plain SHA-256 hash of the data in Base64. A real Google Play receipt
            // carries a signature made with a private key.
            var signature = Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(data)));
            var payload = JsonSerializer.Serialize(new Dictionary<string, string> { ["json"] = data, ["signature"] = signature });
            product.receipt = JsonSerializer.Serialize(new Dictionary<string, string>
            {
                ["Store"] = "GooglePlay",
                ["TransactionID"] = "order." + transactions,
                ["Payload"] = payload,
            });
            // The returned result is ignored here, whereas Unity IAP keeps a Pending purchase open
            // and delivers it again until it is confirmed.
            listener.ProcessPurchase(new PurchaseEventArgs(product));
        }

        public T GetExtension<T>() where T : IStoreExtension => (T)(object)this;

        /// <summary>The store's own dialog shows for a frame; then the owned products come back and
        /// the answer is true.</summary>
        public void RestoreTransactions(Action<bool> callback) => Engine.NextFrame(() => Engine.NextFrame(() =>
        {
            foreach (var p in products.list.Where(p => owned.Contains(p.definition.id))) Deliver(p);
            callback(true);
        }));
    }
}

namespace UnityEngine.Purchasing.Security
{
    // The store's Product stands here, not in UnityEngine.Purchasing, so that a script importing
    // both the store and DeltaDNA (DeltaDNAManager) sees only DeltaDNA's Product; IAPManager
    // imports this namespace.
    public class Product
    {
        public ProductDefinition definition { get; } = new ProductDefinition();
        public ProductMetadata metadata { get; } = new ProductMetadata();
        /// <summary>
        /// Always true here; in Unity IAP it depends on what the store reports for the product.
        /// </summary>
        public bool availableToPurchase => true;
        public string receipt { get; internal set; }
    }

    public class IAPSecurityException : Exception { }
}
