/*
 * Popup that grants free coins when its window opens and offers a second claim through the double
 * button while the item has an ad available. Each claim queues a currency gain animation and then
 * asks the purchases service for the item. If the purchase fails, that animation request is
 * removed.
 */
using Zalvevex.Common.GUI;
using Zalvevex.Inventory;
using Zalvevex.Inventory.Currency;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.Purchases
{
    [RequireComponent(typeof(Window))]
    public class FreeCoinsPopupBehaviour : MonoBehaviour
    {
        public DailyAdCurrencyShopItem freeCoinsShopItem;
        public Transform currencyParticlesStartPosition;
        public Button doubleButton;
        public Button okButton;
        [Inject] private readonly Contexts _contexts;
        [Inject] private readonly AnimateCurrencyGainedService _animateCurrencyGainedService;
        [Inject] private PurchasesService _purchasesService;
        private Window _window;
        private AnimateCurrencyGainedService.AnimateRequest _animRequest;

        private void Awake()
        {
            doubleButton.onClick.AddListener(OnDoubleButtonClick);
            _window = GetComponent<Window>();
            _window.Opened.Add(OnWindowOpened);
        }

        private void OnWindowOpened()
        {
            // A claim runs on every opening, before the buttons are chosen.
            GetItem();

            var isAdAvailable = freeCoinsShopItem.IsAdAvailable();
            doubleButton.gameObject.SetActive(isAdAvailable);
            okButton.gameObject.SetActive(!isAdAvailable);
        }

        private void OnDoubleButtonClick()
        {
            GetItem();
            // After doubling only the OK button remains, so the extra claim is offered once per
            // opening.
            doubleButton.gameObject.SetActive(false);
            okButton.gameObject.SetActive(true);
        }

        private void GetItem()
        {
            // The animation target is the balance read now plus the item's amount; for example,
            // 100 held and 50 granted animates to 150. The item must be a CurrencyItem, or the
            // cast throws.
            _animRequest = _animateCurrencyGainedService.AddRequest(currencyParticlesStartPosition.position, (int) _contexts.meta.currency.value + ((CurrencyItem) freeCoinsShopItem.item).value);
            _purchasesService.TryToPurchaseItem(freeCoinsShopItem, null, OnPurchaseFailed);
        }
        
        private void OnPurchaseFailed()
        {
            _animateCurrencyGainedService.RemoveRequest(_animRequest);
        }
    }
}
