// Stand-in for Unity IAP (UnityEngine.Purchasing), which can't be had here: a store that answers unpaid.
// Initialize builds the store from the builder's products; every purchase is declined; Apple's restore finds nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum PurchaseProcessingResult { Complete }
	public enum InitializationFailureReason { NoProductsAvailable }
	public enum PurchaseFailureReason { PaymentDeclined }

	public interface IStoreListener
	{
		void OnInitialized (IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed (InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs args);
		void OnPurchaseFailed (Product product, PurchaseFailureReason failureReason);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase (Product product);
	}

	public interface IExtensionProvider { T GetExtension<T> (); }
	public interface IAppleExtensions { void RestoreTransactions (Action<bool> callback); }

	public class ProductDefinition { public string id, storeSpecificId; }

	public class Product
	{
		public readonly ProductDefinition definition;
		public bool availableToPurchase = true;
		public Product (string id, string storeSpecificId) { definition = new ProductDefinition { id = id, storeSpecificId = storeSpecificId }; }
	}

	public class ProductCollection
	{
		internal List<Product> all;
		public Product WithID (string id) { return all.FirstOrDefault (p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public readonly Product purchasedProduct;
		public PurchaseEventArgs (Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
	}

	// A product's id in each store, by the store's name.
	public class IDs : IEnumerable
	{
		internal readonly Dictionary<string, string> byStore = new Dictionary<string, string> ();
		public void Add (string id, string store) { byStore [store] = id; }
		public IEnumerator GetEnumerator () { return byStore.GetEnumerator (); }
	}

	public static class AppleAppStore { public const string Name = "AppleAppStore"; }
	public static class GooglePlay { public const string Name = "GooglePlay"; }

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance () { return new StandardPurchasingModule (); }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<(string id, IDs ids)> products = new List<(string id, IDs ids)> ();
		public static ConfigurationBuilder Instance (StandardPurchasingModule module) { return new ConfigurationBuilder (); }
		/// <summary>
		/// The product type is dropped here, unlike Unity IAP, which keeps it in the product's
		/// definition.
		/// </summary>
		public ConfigurationBuilder AddProduct (string id, ProductType type, IDs storeIDs = null) {
			products.Add ((id, storeIDs));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		/// <summary>
		/// Answers the listener before returning, unlike Unity IAP, whose Initialize returns first
		/// and calls back once the store has replied.
		/// </summary>
		public static void Initialize (IStoreListener listener, ConfigurationBuilder builder) {
			bool apple = Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer;
			string store = apple ? AppleAppStore.Name : GooglePlay.Name;
			var products = builder.products.Select (p => new Product (p.id, p.ids != null && p.ids.byStore.TryGetValue (store, out var id) ? id : p.id)).ToList ();
			if (products.Count == 0) { listener.OnInitializeFailed (InitializationFailureReason.NoProductsAvailable); return; }
			var unpaid = new UnpaidStore (listener, products);
			listener.OnInitialized (unpaid, unpaid);
		}
	}

	class UnpaidStore : IStoreController, IExtensionProvider, IAppleExtensions
	{
		readonly IStoreListener listener;
		public ProductCollection products { get; }

		public UnpaidStore (IStoreListener listener, List<Product> all) {
			this.listener = listener;
			products = new ProductCollection { all = all };
		}

		public void InitiatePurchase (Product product) { listener.OnPurchaseFailed (product, PurchaseFailureReason.PaymentDeclined); }
		public T GetExtension<T> () { return (T)(object)this; }
		public void RestoreTransactions (Action<bool> callback) { callback (true); }
	}
}
