// Stand-in for Unity IAP (billing): the store knows the products of its listing, which the host sets as
// a store's console would, and initialises with them; it answers every purchase unpaid
// (OnPurchaseFailed). Only a test's own call, AppStore.ApproveNextPurchase, makes it deliver the next
// purchase to ProcessPurchase. Restoring finds nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Purchasing;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable }

    public enum InitializationFailureReason { PurchasingUnavailable }

    public enum PurchaseFailureReason { PaymentDeclined }

    public enum PurchaseProcessingResult { Complete }

    public interface IPurchasingModule { }

    public abstract class AbstractPurchasingModule : IPurchasingModule { }

    public class StandardPurchasingModule : AbstractPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition { id = id, storeSpecificId = id });
            return this;
        }
    }

    public class ProductDefinition
    {
        public string id { get; internal set; }
        public string storeSpecificId { get; internal set; }
    }

    public class ProductMetadata
    {
        public string localizedTitle { get; internal set; }
        public string localizedPriceString { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; internal set; }
        public ProductMetadata metadata { get; internal set; }
        public bool availableToPurchase { get; internal set; }
    }

    public class ProductCollection
    {
        public Product[] all { get; internal set; }
        public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }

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
        void InitiatePurchase(Product product);
    }

    public interface IStoreExtension { }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public abstract class UnityPurchasing
    {
        /// <summary>
        /// Initialisation completes during this call, with products from the host's Listing, and
        /// OnInitializeFailed is never called. Unity IAP answers later, once the store replies.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            UnityEngine.StandIn.AppStore store = new UnityEngine.StandIn.AppStore(listener, builder.products);
            listener.OnInitialized(store, store);
        }
    }
}

namespace UnityEngine.StandIn
{
    /// <summary>The app store: its listing, the purchases asked for, and the test's approval of the next one.</summary>
    public class AppStore : IStoreController, IExtensionProvider, IAppleExtensions
    {
        /// <summary>The store's listing: product id to its title and price.</summary>
        public static readonly Dictionary<string, (string Title, string Price)> Listing = new Dictionary<string, (string, string)>();

        /// <summary>The ids of the purchases asked for, in order.</summary>
        public static readonly List<string> Purchases = new List<string>();

        static bool approveNext;

        readonly IStoreListener listener;

        public ProductCollection products { get; }

        internal AppStore(IStoreListener listener, List<ProductDefinition> definitions)
        {
            this.listener = listener;
            products = new ProductCollection
            {
                all = definitions.Select(d => new Product
                {
                    definition = d,
                    availableToPurchase = Listing.ContainsKey(d.id),
                    metadata = new ProductMetadata
                    {
                        localizedTitle = Listing.TryGetValue(d.id, out var l) ? l.Title : "",
                        localizedPriceString = Listing.TryGetValue(d.id, out l) ? l.Price : ""
                    }
                }).ToArray()
            };
        }

        /// <summary>A test's own call: the next purchase is paid.</summary>
        public static void ApproveNextPurchase() { approveNext = true; }

        public void InitiatePurchase(Product product)
        {
            Purchases.Add(product.definition.id);
            // Unlike a real store, a purchase is declined unless ApproveNextPurchase came first.
            // An approval covers one purchase only, and the listener's ProcessPurchase result is
            // ignored.
            if (!approveNext) { listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined); return; }
            approveNext = false;
            listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
        }

        public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }

        /// <summary>
        /// This reports success at once and restores nothing.
        /// </summary>
        public void RestoreTransactions(Action<bool> callback) { callback(true); }

        internal static void Reset() { Purchases.Clear(); approveNext = false; }
    }
}
