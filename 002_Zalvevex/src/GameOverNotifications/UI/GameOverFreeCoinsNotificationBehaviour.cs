/*
 * Offers a free coin pack taken from the ShopItemReference on the same object. Awake reports the
 * pack's coin value to the monetization service, whose check then decides availability. A click
 * hides the notification, starts the coin animation and hands the item to the purchases service
 * with no callbacks.
 */
using Zalvevex.Inventory;
using Zalvevex.Inventory.Currency;
using Zalvevex.Purchases;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.GameOverNotifications.UI
{
    [RequireComponent(typeof(ShopItemReference))]
    public class GameOverFreeCoinsNotificationBehaviour : GameOverNotificationBehaviour
    {
        [Inject] private readonly AnimateCurrencyGainedService _animateCurrencyGainedService = null;
        [Inject] private readonly MonetizationService _monetizationService;
        [Inject] private readonly PurchasesService _purchasesService;

        private Button _button;
        private ShopItem _shopItem;

        protected override void Awake()
        {
            base.Awake();

            _button = GetComponentInChildren<Button>();
            _button.onClick.AddListener(OnButtonClick);

            _shopItem = GetComponent<ShopItemReference>().shopItem;
            // The cast requires the referenced item to be a CurrencyItem; any other type throws
            // InvalidCastException here.
            _monetizationService.SetFreeCoinsValue(((CurrencyItem)_shopItem.item).value);
        }

        private void OnButtonClick()
        {
            gameObject.SetActive(false);
            _animateCurrencyGainedService.AddRequest(_button.transform.position, (int)_contexts.meta.currency.value + ((CurrencyItem)_shopItem.item).value);
            _purchasesService.TryToPurchaseItem(_shopItem, null, null);
        }

        public override bool IsAvailable()
        {
            return _monetizationService.ShouldDisplayFreeCoinsNotification();
        }
    }
}
