/*
 * Currency paid through a store purchase. TryToPay stores the caller's callbacks and starts the
 * purchase through InAppService, and ConfirmPurchase or FailPurchase then ends the pending
 * payment. The price shown is the store's price string for the definition's product id.
 */
using System;
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex.Purchases
{
    [CreateAssetMenu(menuName = "Purchases/InApp Currency")]
    public class InAppCurrency : Currency
    {
        private const string BOUGHT_TAG = "own";
        
        [Inject] private readonly InAppService _inAppService;
        [Inject] private readonly IStorageService _storage;
        [Inject] private readonly PurchasesService _purchaseService;
        [SerializeField] public InAppDefinition definition;
        private Action _successCallback;
        private Action _failedCallback;

        public override bool ValidateOwnedCurrencyAmount(int neededValue)
        {
            return true;
        }

        public override void TryToPay(int value, Action successCallback, Action failedCallback)
        {
            // Only one payment can be pending; a new call replaces both stored callbacks.
            _successCallback = successCallback;
            _failedCallback = failedCallback;
            
            _inAppService.BuyInApp(this);
        }

        public override void AddCurrency(int value, Action addCallback = null)
        {
        }

        public override string GetValueFormat()
        {
            // The store price string serves as the whole format. With no placeholder in it,
            // Price's string.Format leaves the amount out and shows the store text as is.
            return GetPriceString();
        }

        public string GetPriceString()
        {
            return _inAppService.GetPriceString(definition.productId);
        }

        public void ConfirmPurchase(ShopItem product)
        {
            if (_successCallback != null)
            {
                _successCallback();
            }
            else
            {
                // A confirmation with no pending callback is passed to the purchases service as a
                // succeeded payment for the product.
                _purchaseService.OnPaymentSucceed(product, null, true);
            }
            
            _successCallback = null;
            _failedCallback = null;
        }

        public void FailPurchase()
        {
            if (_failedCallback != null)
            {
                _failedCallback();
            }
            
            _successCallback = null;
            _failedCallback = null;
        }
    }
}
