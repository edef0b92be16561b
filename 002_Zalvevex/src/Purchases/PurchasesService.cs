/*
 * Runs purchases of shop items. TryToPurchaseItem logs the request and calls the item's Pay with
 * wrapped callbacks that lead to OnPaymentSucceed or OnPaymentFailed. On success the item is
 * granted unless an in-app consumable was already granted, the caller's callback runs, analytics
 * and treasure data events are logged, and a save is requested. ShowPurchaseConfirmation builds a
 * modal with either the item's sprite or a render texture, plus a price button.
 */
using System;
using Zalvevex.Analytics.TreasureData;
using Zalvevex.Common;
using Zalvevex.Common.GUI;
using Zalvevex.Inventory;
using UnityEngine;
using Zenject;

namespace Zalvevex.Purchases
{
	public class PurchasesService
	{
		[Inject] private readonly Contexts _contexts;
		[Inject] private readonly InAppService _inAppService;
		[Inject] private readonly AnalyticsService _analyticsService;
		[Inject] private readonly ModalService _modalService;
		[Inject] private readonly LocalizationService _localizationService;
		[Inject] private readonly TDService _tdService;

		/// <summary>
		/// Colour bound under the id "unaffordable", used for the price label when the player
		/// cannot pay.
		/// </summary>
		[Inject(Id = "unaffordable")] private readonly Color _unaffordableColor;


		public void TryToPurchaseItem(ShopItem item, Action successCallback, Action failedCallback)
		{
			Currency paymentCurrency = item.price.currency;
			int paymentValue = item.price.value;

			_analyticsService.LogEvent("buy_shopitem_request", "shopitem_name", item.name.Trim());
			_analyticsService.LogEvent("buy_shopitem_request", paymentCurrency.name, paymentValue);
			// The item decides how payment happens; DailyAdCurrencyShopItem overrides Pay, while
			// other items use price.TryToPay directly.
			item.Pay(() => OnPaymentSucceed(item, successCallback), () => OnPaymentFailed(item, failedCallback));
		}

		public void ShowPurchaseConfirmation(ShopItem item, Action onAccept, Currency paymentCurrency,
			int paymentValue, RenderTexture renderTexture = null)
		{
			// The single button shows the price, coloured when unaffordable, and runs onAccept;
			// the window can also be closed without buying.
			ModalWindowParams modalParams = new ModalWindowParams()
				.SetHeader(item.GetLocalizedName())
				.SetContent(item.GetDescription())
				.SetButtons(new ButtonSetUp(
					item.price.GetPriceString(item.price.IsAffordable(), _unaffordableColor),
					onAccept))
				.SetCloseEnable(true);

			if (renderTexture != null)
			{
				// Render textures get a fixed 202 by 300 display size and an image layout height
				// of 200.
				modalParams.SetRenderTexture(renderTexture, new Vector2(202, 300));
				modalParams.SetImageLayoutHeight(200);
			}
			else
			{
				Sprite modalSprite = item.item.itemImage;
				modalParams.SetImage(modalSprite);
				// The sprite's pixel height is normalised to 100 pixels per unit and then scaled
				// by 1.5; a 200 px sprite gives 300 at 100 ppu and 150 at 200 ppu.
				modalParams.SetImageLayoutHeight(modalSprite.rect.height / (modalSprite.pixelsPerUnit / 100) * 1.5f);
			}

			_modalService.ShowModal(modalParams);
		}

		public void OnPaymentSucceed(ShopItem item, Action paymentCallback, bool isRestoring = false)
		{
			// The item is granted before the caller's callback runs, so the callback already sees
			// the granted item.
			if (CanReceiveItems(item))
			{
				item.Receive();
			}

			paymentCallback?.Invoke();
			// Restored purchases are granted and saved, but log no analytics or treasure data
			// events.
			if (!isRestoring)
			{
				AddTDEvent(item,true);
				_analyticsService.LogEvent("shopitem_purchase_succesfull", ("shopitem_name"), (item.name));
			}

			// A save is requested on every success, whether restored or not.
			_contexts.meta.flagSaveRequest = true;
		}

		private void OnPaymentFailed(ShopItem item, Action failedCallback)
		{
			_analyticsService.LogEvent("shopitem_purchase_failed", "shopitem_name", item.name);
			failedCallback?.Invoke();
			AddTDEvent(item, false);
		}

		private bool CanReceiveItems(ShopItem item)
		{
			Currency currency = item.price.currency;
			// Items paid with any currency other than an in-app one are always granted.
			if (!(currency is InAppCurrency))
				return true;
			InAppCurrency inAppCurrency = (InAppCurrency)currency;
			bool isBought = _inAppService.IsBought(inAppCurrency);
			bool isConsumable = inAppCurrency.definition.isConsumable;
			// if product was already bought, it is consumable and product was bought later - grant was already done
			if (isBought && isConsumable)
			{
				return false;
			}

			return true;
		}

		private void AddTDEvent(ShopItem item,bool isSuccess){
      int count=1;
      // The treasure data quantity is the currency amount for currency items and 1 otherwise; a
      // 500-coin pack reports 500.
      if(item.item is CurrencyItem){
        count=((CurrencyItem)(item.item)).value;
      }
      PurchaseStatus itemSold=isSuccess? PurchaseStatus.D:PurchaseStatus.U;
      _tdService.AddPurchase(item.item.name,item.type,item.item.name,item.price.currency.name,count,item.price.value,itemSold);
    }
	}
}
