// Stand-in for Unity IAP (UnityEngine.Purchasing; the store is not rebuilt here): it starts at once with the
// products it is given, priced from its catalogue (catalogue.json beside this file: a price for each product id),
// and answers every purchase unpaid, as cancelled by the user. AnswerPaid is not Unity API:
// only a test's own call sets it, to have purchases answered paid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable }
	public enum PurchaseFailureReason { ProductUnavailable, UserCancelled }
	public enum PurchaseProcessingResult { Complete }

	public interface IPurchasingModule { }

	public class StandardPurchasingModule : IPurchasingModule
	{
		private static readonly StandardPurchasingModule s_instance = new StandardPurchasingModule();
		public static StandardPurchasingModule Instance() { return s_instance; }
	}

	public class ProductDefinition
	{
		public string id { get; private set; }
		public ProductType type { get; private set; }
		public ProductDefinition(string id, ProductType type) { this.id = id; this.type = type; }
	}

	// A product the catalogue does not price has no price to show.
	public class ProductMetadata
	{
		public string localizedPriceString = "";
	}

	public class Product
	{
		public ProductDefinition definition { get; private set; }
		public ProductMetadata metadata { get; private set; }
		public bool hasReceipt { get { return receipt != null; } }
		public string receipt { get; internal set; }

		internal Product(ProductDefinition definition, string price = "")
		{
			this.definition = definition;
			metadata = new ProductMetadata { localizedPriceString = price };
		}
	}

	public class ProductCollection
	{
		private readonly List<Product> _all;
		internal ProductCollection(IEnumerable<Product> products) { _all = products.ToList(); }
		public Product WithID(string id) { return _all.FirstOrDefault(p => p.definition.id == id); }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			if (products.All(p => p.id != id)) products.Add(new ProductDefinition(id, type));
			return this;
		}
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; private set; }
		internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(string productId);
	}

	public interface IExtensionProvider { }

	public static class UnityPurchasing
	{
		// Not Unity API: a test sets this to have purchases answered paid.
		public static bool AnswerPaid;

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var file = Path.Combine(AppContext.BaseDirectory, "UnityEngine", "Purchasing", "catalogue.json");
			var prices = JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(file));
			string price;
			var store = new Store(listener, builder.products.Select(d => new Product(d, prices.TryGetValue(d.id, out price) ? price : "")));
			listener.OnInitialized(store, store);
		}

		private class Store : IStoreController, IExtensionProvider
		{
			private readonly IStoreListener _listener;
			private int _transactions;

			public Store(IStoreListener listener, IEnumerable<Product> products)
			{
				_listener = listener;
				this.products = new ProductCollection(products);
			}

			public ProductCollection products { get; private set; }

			public void InitiatePurchase(string productId)
			{
				InitiatePurchase(products.WithID(productId) ?? new Product(new ProductDefinition(productId, ProductType.Consumable)));
			}

			private void InitiatePurchase(Product product)
			{
				if (products.WithID(product.definition.id) == null)
					_listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
				else if (!AnswerPaid)
					_listener.OnPurchaseFailed(product, PurchaseFailureReason.UserCancelled);
				else
				{
					product.receipt = "{\"Store\":\"stand-in\",\"TransactionID\":\"" + ++_transactions + "\"}";
					_listener.ProcessPurchase(new PurchaseEventArgs(product));
				}
			}
		}
	}
}
