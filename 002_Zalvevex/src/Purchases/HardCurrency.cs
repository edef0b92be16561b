/*
 * Currency asset that checks and changes no balance. Any amount counts as affordable, a payment
 * runs the success callback at once, adding does nothing, and amounts show as plain numbers.
 */
using System;
using UnityEngine;
using Zenject;

namespace Zalvevex.Purchases
{
    [CreateAssetMenu(menuName = "Purchases/HardCurrency")]
    public class HardCurrency : Currency
    {
        [Inject] private readonly Contexts _contexts;

        public override bool ValidateOwnedCurrencyAmount(int neededValue)
        {
            return true;
        }

        public override void TryToPay(int value, Action successCallback, Action failedCallback)
        {
            if (successCallback != null)
            {
                successCallback();
            }
        }

        public override void AddCurrency(int value, Action addCallback = null)
        {
        }

        public override string GetValueFormat()
        {
            return "{0}";
        }
    }
}
