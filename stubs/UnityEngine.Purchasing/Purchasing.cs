// Stands in for Unity IAP: a store with the registered products, none bought; a purchase fails unpaid unless a test calls PayNext.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum InitializationFailureReason { PurchasingUnavailable }
    public enum PurchaseFailureReason { PaymentDeclined }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
    }

    public interface IExtensionProvider { }

    public class ProductDefinition
    {
        public string id { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; internal set; }
        public bool hasReceipt { get; internal set; }
    }

    public class ProductCollection
    {
        public Product[] all { get; internal set; }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<Product> products = new List<Product>();
        public static ConfigurationBuilder Instance(StandardPurchasingModule first) { return new ConfigurationBuilder(); }
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            // The product type is dropped here, while Unity IAP keeps it on the product's
            // definition.
            products.Add(new Product { definition = new ProductDefinition { id = id } });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        static bool payNext;

        // Test-only: the next purchase is paid.
        public static void PayNext() { payNext = true; }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Store store = new Store { listener = listener, products = new ProductCollection { all = builder.products.ToArray() } };
            Engine.Post(() => listener.OnInitialized(store, store));
        }

        class Store : IStoreController, IExtensionProvider
        {
            internal IStoreListener listener;
            public ProductCollection products { get; internal set; }

            public void InitiatePurchase(string productId)
            {
                Product p = Array.Find(products.all, x => x.definition.id == productId);
                bool paid = payNext;
                payNext = false;
                Engine.Post(() =>
                {
                    if (paid)
                    {
                        p.hasReceipt = true;
                        // The listener's return value is ignored here, while Unity IAP keeps a
                        // purchase that returns Pending open and delivers it again until it is
                        // confirmed.
                        listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = p });
                    }
                    else listener.OnPurchaseFailed(p, PurchaseFailureReason.PaymentDeclined);
                });
            }
        }
    }
}
