/*
 * Panel for the daily ad currency item. It tracks rewarded ad readiness through a meta listener
 * entity and switches between a buy button and a countdown panel, depending on whether the item is
 * available.
 */
using System;
using Zalvevex.Common;
using Zalvevex.Common.GUI;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.Purchases.UI
{
	public class DailyCurrencyItemBehaviour : ShopItemPanelBehaviour, IRewardedAdReadyListener
	{
		public Counter waitCounter;
		public GameObject waitPanel;

		[Inject]
		private readonly IStorageService _storage;

		[Inject]
		private readonly IAdService _adService;

		private bool _isReady;
		private MetaEntity _listenerEntity;

		public override void Init(ShopItem item)
		{
			base.Init(item);

			// Registered on the first Init only, so re-initialising does not stack listeners.
			if (_listenerEntity == null)
			{
				_listenerEntity = _contexts.meta.CreateEntity();
				_listenerEntity.AddRewardedAdReadyListener(this);
			}
			// Readiness is read once here; after that, OnRewardedAdReady keeps it current.
			_isReady = _adService.IsAdReady(AdProvider.AdType.Rewarded);

			Refresh();
		}

		private void OnDestroy()
		{
			if (_listenerEntity != null)
			{
				_listenerEntity.Destroy();
			}
		}

		public void OnRewardedAdReady(bool isReady)
		{
			_isReady = isReady;
			Refresh();
		}

		public override void Refresh()
		{
			// There is nothing to show until Init has set the item.
			if (_shopItem == null)
			{
				return;
			}

			bool isAvailable = _shopItem.IsAvailable();

			waitPanel.SetActive(!isAvailable);
			// The button is shown whenever the item is available, but it can be clicked only while
			// an ad is ready, even when the free path is open.
			buyButton.interactable = isAvailable && _isReady;
			buyButton.gameObject.SetActive(isAvailable);
			priceLabel.SetText(_shopItem.item.name + "<sprite name=coin>");
			if (isAvailable)
			{
				if (_isReady)
				{
					priceLabel.SetText(_shopItem.item.name + "<sprite name=coin>");
				}
				else
				{
					// When the item is available but no ad is ready, the label is replaced with a
					// fixed message.
					priceLabel.SetText("There is no ad");
				}
			}
			else
			{
				// The countdown target is read from storage as a DateTime binary value, with 0
				// used when the key is absent.
				var serializedDate = _storage.GetLong("tbs.meta.nextDailyAdCurrencyDate", 0);
				var nextAdDate = DateTime.FromBinary(serializedDate);
				waitCounter.Set(nextAdDate, true);
			}
		}

		protected override void OnPurchaseSuccess()
		{
			base.OnPurchaseSuccess();
			// Refreshing after success lets the panel switch to the waiting state once the item
			// stops being available.
			Refresh();
		}
	}
}
