/*
 * Keeps one pooled panel under this object for each currency shop item entity, and rebuilds or
 * trims the panels whenever the set of items changes. Awake reads the current CurrencyShopItem
 * entities once, then creates a listener entity so NotifyCurrencyShopItemsListeners calls
 * OnCurrencyShopItemsChanged on later changes; OnDestroy removes that entity. Each change runs in
 * a fixed order: copy the items, grow or shrink the panel list to the item count, bind panel i to
 * item i, then refresh every panel.
 */
using System.Collections.Generic;
using System.Linq;
using Zalvevex.Common;
using Zalvevex.Purchases;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex
{
	public class CurrencyShopItemsPanelBehaviour : MonoBehaviour, ICurrencyShopItemsListener
	{
		private GameObject _itemsContainer;

		[Inject]
		private Contexts _contexts;

		[Inject]
		private ObjectPoolService _objectPoolService;

		[Inject]
		private Purchases.UI.PrefabToShopItemMap _prefabToShopItemMap;


		private List<ShopItemPanelBehaviour> _itemsPanels = new List<ShopItemPanelBehaviour>();
		private List<CurrencyShopItem> _shopItems = new List<CurrencyShopItem>();
		private MetaEntity _listenerEntity;


		private void Awake()
		{
			// This is set before the first change handler runs, because spawning parents each new
			// panel to this container.
			_itemsContainer = gameObject;
			OnCurrencyShopItemsChanged(_contexts.meta.GetGroup(MetaMatcher.CurrencyShopItem).GetEntities());
			_listenerEntity = _contexts.meta.CreateEntity();
			_listenerEntity.AddCurrencyShopItemsListener(this);
		}

		private void OnDestroy()
		{
			_listenerEntity.Destroy();
		}


		private void InitShopItems()
		{
			// This needs the panel count to already match the item count, since item i is bound to
			// panel i by index.
			for (var i = 0; i < _shopItems.Count; i++)
			{
				_itemsPanels[i].Init(_shopItems[i]);
			}
		}

		private void RefreshShopItems()
		{
			foreach (var panel in _itemsPanels)
			{
				panel.Refresh();
			}
		}

		private void SpawnShopItemsPanels()
		{
			// The old panels go back to the pool before the list is rebuilt.
			foreach (var panel in _itemsPanels)
			{
				_objectPoolService.Destroy(panel.gameObject);
			}
			_itemsPanels.Clear();
			for (int i = 0; i < _shopItems.Count; i++)
			{
				// Every panel uses the prefab mapped to the CurrencyShopItem type, whatever the
				// concrete item is.
				var itemsPanel = _objectPoolService.Create(_prefabToShopItemMap.GetPrefab(typeof(CurrencyShopItem)));
				var itemPanelBehaviour = itemsPanel.GetComponent<ShopItemPanelBehaviour>();
				_itemsPanels.Add(itemPanelBehaviour);

				Transform itemTransform = itemsPanel.transform;
				// SetParent keeps the world position by default, so local scale and z are reset
				// afterwards to stop the parent's transform from distorting the panel.
				itemTransform.SetParent(_itemsContainer.transform);
				itemTransform.localScale = Vector3.one;
				itemTransform.localPosition = new Vector3(itemTransform.localPosition.x, itemTransform.localPosition.y, 0);
			}
		}

		private void SpawnMissingPanels(int itemsCount)
		{

			// One call rebuilds exactly _shopItems.Count panels, so the loop ends after a single
			// pass once the items have been replaced; for example, 3 panels and 5 items give 5
			// fresh panels.
			while (itemsCount > _itemsPanels.Count)
			{
				SpawnShopItemsPanels();
			}
		}

		private void RemoveUnusedPanels(int itemsCount)
		{
			// Panels are dropped from the end, so 5 panels and 3 items keep the first 3 in place.
			while (itemsCount < _itemsPanels.Count)
			{
				RemovePanel(_itemsPanels.Last());
			}
		}

		private void RemovePanel(ShopItemPanelBehaviour panel)
		{
			_itemsPanels.Remove(panel);
			_objectPoolService.Destroy(panel.gameObject);
		}

		public void OnCurrencyShopItemsChanged(MetaEntity[] currencyShopItemsEntites)
		{
			// Items must be replaced before resizing, because SpawnShopItemsPanels sizes itself
			// from _shopItems.
			ReplaceShopItems(currencyShopItemsEntites);
			SpawnMissingPanels(currencyShopItemsEntites.Length);
			RemoveUnusedPanels(currencyShopItemsEntites.Length);
			InitShopItems();
			RefreshShopItems();
		}

		private void ReplaceShopItems(MetaEntity[] currencyShopItemsEntites)
		{
			_shopItems.Clear();
			foreach (var entity in currencyShopItemsEntites)
			{
				_shopItems.Add(entity.currencyShopItem.item);
			}
		}
	}
}
