using System.Collections.Generic;
using System.Linq;
using UnityEngine.Purchasing;
using Zalvevex.Purchases;
using Zenject;

namespace Zalvevex.Common
{
	/// <summary>
	/// Sells the shop items priced in InAppCurrency through the app store (Unity IAP) and hands
	/// each store answer back to the item's currency. The store starts when the service is
	/// injected.
	/// </summary>
	public class InAppService : IStoreListener
	{
		private const string PAYING_USER_KEY = "tbs.inapp.payingUser";

		[Inject] private readonly Contexts _contexts;
		[Inject] private readonly IStorageService _storage;
		[Inject] private readonly PurchasesConfig _purchasesConfig;

		public BetterEvent<string> OnPurchase = new BetterEvent<string>(10);

		private readonly Dictionary<string, ShopItem> _items = new Dictionary<string, ShopItem>();
		private readonly HashSet<string> _grantedReceipts = new HashSet<string>();
		private IStoreController _store;

		[Inject]
		private void Init()
		{
			var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
			var shopItems = _purchasesConfig.shopItems.Concat(_purchasesConfig.currencyShopItemsConfig.items.Cast<ShopItem>());
			foreach (var item in shopItems)
			{
				// One product per InAppCurrency asset; the first item priced in it is the one granted.
				var currency = item.price.currency as InAppCurrency;
				if (currency == null || _items.ContainsKey(currency.definition.productId))
					continue;

				_items.Add(currency.definition.productId, item);
				builder.AddProduct(currency.definition.productId, currency.definition.isConsumable ? ProductType.Consumable : ProductType.NonConsumable);
			}

			UnityPurchasing.Initialize(this, builder);
		}

		/// <summary>
		/// True once any store purchase went through, in this session or an earlier one.
		/// </summary>
		public bool IsPayingUser
		{
			get { return _storage.GetInt(PAYING_USER_KEY, 0) == 1; }
		}

		/// <summary>
		/// True when the product's current store receipt has already been granted, so a purchase
		/// the store delivers again is not granted twice.
		/// </summary>
		public bool IsBought(InAppCurrency currency)
		{
			var product = GetProduct(currency.definition.productId);
			return product != null && product.hasReceipt && _grantedReceipts.Contains(product.receipt);
		}

		public void BuyInApp(InAppCurrency currency)
		{
			if (_store == null)
			{
				currency.FailPurchase();
				return;
			}

			_store.InitiatePurchase(currency.definition.productId);
		}

		public string GetPriceString(string productId)
		{
			var product = GetProduct(productId);
			return product == null ? string.Empty : product.metadata.localizedPriceString;
		}

		public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
		{
			_store = controller;
			_contexts.meta.CreateEntity().isInAppStoreReady = true;
		}

		public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
		{
			var product = e.purchasedProduct;
			ShopItem item;
			if (_items.TryGetValue(product.definition.id, out item))
			{
				_storage.SetInt(PAYING_USER_KEY, 1);
				((InAppCurrency) item.price.currency).ConfirmPurchase(item);
				_grantedReceipts.Add(product.receipt);
				OnPurchase.Invoke(product.definition.id);
			}

			return PurchaseProcessingResult.Complete;
		}

		public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
		{
			ShopItem item;
			if (_items.TryGetValue(product.definition.id, out item))
			{
				((InAppCurrency) item.price.currency).FailPurchase();
			}
		}

		private Product GetProduct(string productId)
		{
			return _store == null ? null : _store.products.WithID(productId);
		}
	}
}
