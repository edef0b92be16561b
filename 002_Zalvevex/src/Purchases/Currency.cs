/*
 * Base for currency assets. It checks affordability and takes a payment that reports back through
 * success and failure callbacks. It also adds amounts and supplies the format string that Price
 * fills with the amount.
 */
using System;

using UnityEngine;

namespace Zalvevex.Purchases
{
    public abstract class Currency : ScriptableObject, ICurrencyPaymentHandler, IAddCurrencyHandler
    {
        public abstract bool ValidateOwnedCurrencyAmount(int neededValue);
        public abstract void TryToPay(int value, Action succesCallback, Action failedCallback);

        public abstract void AddCurrency(int value, Action addCallback = null);
        public abstract string GetValueFormat();
    }
}
