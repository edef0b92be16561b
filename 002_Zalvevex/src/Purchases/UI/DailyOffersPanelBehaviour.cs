/*
 * Shows the current daily offers on a fixed set of child skin panels inside a shop window. Awake
 * finds the panels, subscribes to the window's open and close events and registers this object as
 * a Ui entity; Start applies any offers already present, and later changes arrive through
 * DailyOffersChanged. Render-texture cameras in the panels run only while the window is open.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Zenject;
using Zalvevex.Common.GUI;
using Zalvevex.DailyOffer;

namespace Zalvevex.Purchases.UI
{
	public class DailyOffersPanelBehaviour : MonoBehaviour
		, IDailyOfferPanel
	{
		private List<ShopItem> _dailyOffers;

		[Inject]
		private readonly Contexts _contexts;
		private Window _shopWindow;
		private UiEntity _panelEntity;

		private List<SkinShopItemBehaviour> _itemsPanels = new List<SkinShopItemBehaviour>();


		protected void Awake()
		{
			_shopWindow = GetComponentInParent<Window>();
			// The panel list is fixed at Awake and never grows.
			_itemsPanels = GetComponentsInChildren<SkinShopItemBehaviour>().ToList();
			_shopWindow.Opened.Add(OnShopOpened);
			_shopWindow.Closed.Add(OnShopClosed);
			
			_panelEntity = _contexts.ui.CreateEntity();
			_panelEntity.AddDailyOfferPanel(this);
		}

		private void OnDestroy()
		{
			// Unsubscribing and removing the entity stops the window and the offer systems from
			// calling this destroyed object.
			_shopWindow.Opened.Remove(OnShopOpened);
			_shopWindow.Closed.Remove(OnShopClosed);
			_panelEntity.Destroy();
		}

		private void Start()
		{
			if (_contexts.meta.hasCurrentDailyOffer)
			{
				DailyOffersChanged(_contexts.meta.currentDailyOffer.offers);
			}
		}

		private void OnShopOpened()
		{
			SetRenderTextureCamerasActive(true);
		}

		private void OnShopClosed()
		{
			SetRenderTextureCamerasActive(false);
		}

		private void SetRenderTextureCamerasActive(bool active)
		{
			foreach (var itemsPanel in _itemsPanels)
			{
				itemsPanel.SetRenderTextureActive(active);
			}
		}

		public void DailyOffersChanged(List<ShopItem> newOffers)
		{
			// Only skin offers are shown; offers of any other kind are dropped.
			_dailyOffers = newOffers
				.Where(item => item is SkinShopItem)
				.ToList();

			SetPanelsVisibility();

			InitPanels();

			// Camera state follows the window, so offers that change while the window is closed do
			// not start cameras.
			SetRenderTextureCamerasActive(_shopWindow.IsActive);
		}

		private void SetPanelsVisibility()
		{
			for (var i = 0; i < _itemsPanels.Count; i++)
			{
				// Panels beyond the offer count are hidden; with 3 panels and 2 offers, the third
				// is hidden.
				_itemsPanels[i].gameObject.SetActive(i < _dailyOffers.Count);
			}
		}

		private void InitPanels()
		{
			// Offers must not outnumber panels, or indexing past the end of the panel list throws.
			for (int i = 0; i < _dailyOffers.Count; i++)
			{
				_itemsPanels[i].Init((SkinShopItem) _dailyOffers[i]);
			}
		}
	}
}
