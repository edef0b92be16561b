/*
 * Asset that gathers the purchase configs and registers them with the Zenject container. Shop item
 * assets are ScriptableObjects that Zenject does not create, so they are queued for injection to
 * have their [Inject] fields filled.
 */
using System.Collections.Generic;
using Zalvevex.Purchases.UI;
using UnityEngine;
using Zenject;

namespace Zalvevex.Purchases
{
	[CreateAssetMenu(menuName = "Purchases/Purchases Config")]
	public class PurchasesConfig : ScriptableObject
	{
		// main
		public PermanentShopItemsConfig permanentShopItemsConfig;
		public CurrencyShopItemsConfig currencyShopItemsConfig;
		public PrefabToShopItemMap prefabToShopItemMap;
		public DailyAdCurrencyShopItem adShopItem;

		// other
		public List<Currency> currencies;
		public List<ShopItem> shopItems;


		public void BindConfigs(DiContainer container)
		{
			container.BindInstance(permanentShopItemsConfig);
			container.BindInstance(prefabToShopItemMap);
			// Items in shopItems and in the currency config are queued separately; adShopItem is
			// only bound here, not queued.
			foreach (ShopItem item in shopItems)
			{
				container.QueueForInject(item);
			}

			container.BindInstance(currencyShopItemsConfig);
			foreach (var item in currencyShopItemsConfig.items)
			{
				container.QueueForInject(item);
			}

			container.BindInstance(adShopItem);
		}
	}
}
