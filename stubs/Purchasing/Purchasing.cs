// Stand-in for Unity IAP (UnityEngine.Purchasing): initialises at once with the builder's products,
// unpriced; every purchase is declined and restore fails, unless a test calls
// UnityPurchasing.ApproveNextPurchase(), which lets the next purchase go through once.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable }
    public enum PurchaseProcessingResult { Complete }
    public enum PurchaseFailureReason { PaymentDeclined }
    public enum InitializationFailureReason { } // never reported here

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>();
    }

    public interface IAppleExtensions
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public class ProductDefinition
    {
        public string id { get; }
        internal ProductDefinition(string id) { this.id = id; }
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get; } = "";
    }

    public class Product
    {
        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; } = new ProductMetadata();
        internal Product(string id) { definition = new ProductDefinition(id); }
    }

    public class ProductCollection
    {
        public Product[] all { get; }
        internal ProductCollection(Product[] all) { this.all = all; }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }
        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
    }

    public class StandardPurchasingModule
    {
        private StandardPurchasingModule() { }
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly List<Product> products = new List<Product>();

        private ConfigurationBuilder() { }
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();
        /// <summary>
        /// The product type is dropped here, so consumables and non-consumables behave alike. Unity
        /// IAP's builder keeps the type with the product.
        /// </summary>
        public void AddProduct(string id, ProductType type) => products.Add(new Product(id));
    }

    public static class UnityPurchasing
    {
        private static bool approveNext;

        /// <summary>Test-only: the next InitiatePurchase goes through (ProcessPurchase), once.</summary>
        public static void ApproveNextPurchase() => approveNext = true;

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store(listener, new ProductCollection(builder.products.ToArray()));
            listener.OnInitialized(store, store);
        }

        private class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            private readonly IStoreListener listener;
            public ProductCollection products { get; }

            public Store(IStoreListener listener, ProductCollection products) { this.listener = listener; this.products = products; }

            public void InitiatePurchase(string productId)
            {
                Product product = Array.Find(products.all, p => p.definition.id == productId);
                bool approved = approveNext && product != null;
                approveNext = false;
                // An id that is not in the catalog is still reported as PaymentDeclined, with a
                // new Product made for it. Unity IAP reports an unknown product as
                // ProductUnavailable.
                if (approved) listener.ProcessPurchase(new PurchaseEventArgs(product));
                else listener.OnPurchaseFailed(product ?? new Product(productId), PurchaseFailureReason.PaymentDeclined);
            }

            public T GetExtension<T>() => this is T ext ? ext : default;

            public void RestoreTransactions(Action<bool> callback) => callback(false);
        }
    }
}
