/*
 * Offers the player an in-app currency pack when they are short of coins. It picks a pack from the
 * config, formats a localized message with the coin amount and the store price, and shows a yes/no
 * modal whose yes button starts the purchase through PurchasesService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalvevex.Common;
using Zalvevex.Common.GUI;
using Zalvevex.Inventory;
using Zalvevex.Purchases;
using Zenject;


namespace Zalvevex
{
	public class InAppPopupService
	{
		private const string Content = "product_popup_currency_offer_content";
		private const string Header = "store_no_coins";

		[Inject]
		private readonly CurrencyShopItemsConfig _purchaseConfig;

		[Inject]
		private readonly PurchasesService _purchaseService;

		[Inject]
		private readonly LocalizationService _localization;

		[Inject]
		private readonly ModalService _modalService;

		private Action _actionSuccessful;
		private Action _actionFailed;
		private string _productId;

		public void DisplayHC(int missing, Action actionSuccessful, Action actionFailed, Action actionRejected)
		{
			CurrencyShopItem inApp = null;
			List<CurrencyShopItem> inAppList = _purchaseConfig.GetInApps();
			// Takes the first pack in list order whose amount covers the shortfall; with amounts
			// 100, 500 and 1200 and 300 missing, it picks 500.
			for (var i = 0; i < inAppList.Count; i++)
			{
				if (((CurrencyItem)inAppList[i].item).value >= missing)
				{
					inApp = inAppList[i];
					break;
				}
			}

			// If no pack covers the shortfall, for example 2000 missing, the last pack is offered;
			// an empty list makes Last() throw.
			if (inApp == null)
				inApp = inAppList.Last();
			int count = ((CurrencyItem)inApp.item).value;
			InAppCurrency coinPurchase = inApp.price.currency as InAppCurrency;


			string text = _localization.GetLocalizedText(Content);
			// The localized content text takes the coin amount as {0} and the store price as {1}.
			text = string.Format(text, SpriteConsts.CoinPrice(count), coinPurchase.GetPriceString());

			string header = _localization.GetLocalizedText(Header);
			Display(inApp, actionSuccessful, actionFailed, actionRejected, header, text);
		}

		private void Display(CurrencyShopItem inapp, Action actionSuccessful, Action actionFailed, Action actionRejected, string headerText,
			string contentText)
		{
			// The modal cannot be closed, so it ends only through NO, which runs actionRejected,
			// or YES, which passes the pack and both callbacks to TryToPurchaseItem.
			ModalWindowParams modalParams = new ModalWindowParams()
				.SetHeader(headerText)
				.SetContent(contentText)
				.SetCloseEnable(false)
				.SetButtons(
					new ButtonSetUp(_localization.GetLocalizedText("NO"), actionRejected),
					new ButtonSetUp(_localization.GetLocalizedText("YES"),
						() => _purchaseService.TryToPurchaseItem(inapp, actionSuccessful, actionFailed)));
			_modalService.ShowModal(modalParams);
		}
	}
}
