/*
 * Currency paid by watching a rewarded ad. A payment shows the ad and hands ConfirmPurchase to the
 * ad service as its callback; ConfirmPurchase runs the stored success callback only if the ad
 * succeeded.
 */
using System;
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex.Purchases
{
    [CreateAssetMenu(menuName = "Purchases/Ad Currency")]
    public class AdCurrency : Currency
    {
        [Inject] private readonly IAdService _adService;
        private Action _successCallback;

        public override bool ValidateOwnedCurrencyAmount(int neededValue)
        {
            return true;
        }

        public override void TryToPay(int value, Action successCallback, Action failedCallback)
        {
            // Only one pending callback is kept, so a second payment made before the first ad ends
            // replaces it.
            _successCallback = successCallback;
            _adService.ShowRewardedAd("DailyCurrency", ConfirmPurchase);
        }

        public override void AddCurrency(int value, Action addCallback = null)
        {
        }

        public override string GetValueFormat()
        {
            return "{0}";
        }

        public void ConfirmPurchase(bool succeded)
        {
            if (succeded && _successCallback != null)
            {
                _successCallback();
            }

            // Cleared in both outcomes, so a repeated confirmation runs nothing.
            _successCallback = null;
        }
    }
}
