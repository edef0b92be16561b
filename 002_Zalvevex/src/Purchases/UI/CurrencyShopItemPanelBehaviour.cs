/*
 * Panel for a currency pack that queues a currency-gain animation when buy is clicked and
 * withdraws it if the purchase fails.
 */
using Zalvevex.Inventory;
using Zalvevex.Inventory.Currency;
using UnityEngine;
using Zenject;

namespace Zalvevex.Purchases.UI
{
	public class CurrencyShopItemPanelBehaviour : ShopItemPanelBehaviour
	{
		public Transform particlesStartingPosition;
		
		[Inject] 
		private readonly AnimateCurrencyGainedService _animateCurrencyGainedService;

		private AnimateCurrencyGainedService.AnimateRequest _animRequest;
		
		protected override void OnBuyClick()
		{
			// The request is made before the purchase starts, with a target of the current balance
			// plus the pack value; a balance of 120 and a 50-coin pack give 170.
			_animRequest = _animateCurrencyGainedService.AddRequest(particlesStartingPosition.position, (int)_contexts.meta.currency.value + (_shopItem.item as CurrencyItem).value);
			base.OnBuyClick();
		}

		protected override void OnPurchaseFail()
		{
			base.OnPurchaseFail();
			// Removal runs after the base failure handling, using the request stored on click.
			_animateCurrencyGainedService.RemoveRequest(_animRequest);
		}
	}
}
