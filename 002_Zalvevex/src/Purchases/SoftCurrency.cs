/*
 * Coin balance held in the meta context's currency entity. Paying checks the balance, deducts the
 * price through CurrencyService, runs the success callback and raises the save request. Adding
 * credits the amount and then runs the optional callback, and amounts display with a coin sprite.
 */
using System;
using Zalvevex.Common;
using Zalvevex.Inventory.Currency;
using UnityEngine;
using Zenject;

namespace Zalvevex.Purchases
{
    [CreateAssetMenu(menuName = "Purchases/Soft Currency")]
    public class SoftCurrency : Currency
    {
        [Inject] private readonly Contexts _contexts;
        [Inject] private readonly CurrencyService _currencyService;
        [Inject] private readonly Common.GUI.ModalService _modalService;
        [Inject] private readonly InAppPopupService _inAppPopupService;

        public override bool ValidateOwnedCurrencyAmount(int neededValue)
        {
            // The balance is cast to int before comparing; for example, 120 held covers a price of
            // 100 but not 121.
            return (int) _contexts.meta.currencyEntity.currency.value >= neededValue;
        }

        public override void TryToPay(int value, Action successCallback, Action failedCallback)
        {
            if (!ValidateOwnedCurrencyAmount(value))
            {
                // On a shortage nothing is deducted: the coin pack that covers it is offered. Once
                // it is bought the payment is tried again; a refusal or a failed purchase reports
                // failure.
                var missing = value - (int) _contexts.meta.currencyEntity.currency.value;
                // Example: 80 held against a price of 100 asks the popup for the missing 20. The
                // retry runs the full check again, so another shortage opens the popup again.
                _inAppPopupService.DisplayHC(missing, () => TryToPay(value, successCallback, failedCallback),
                    failedCallback, failedCallback);
            }
            else
            {
                // A negative amount deducts; for example, 120 held and a price of 100 leaves 20.
                _currencyService.AddCurrency(-value);

                if (successCallback != null)
                {
                    successCallback();
                }

                _contexts.meta.flagSaveRequest = true;
            }
        }

        public override void AddCurrency(int value, Action addCallback = null)
        {
            _currencyService.AddCurrency(value);
            
            if (addCallback != null)
            {
                addCallback();
            }
        }

        public override string GetValueFormat()
        {
            return "{0}<sprite name=coin>";
        }
    }
}
