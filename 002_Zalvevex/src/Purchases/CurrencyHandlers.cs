/*
 * Contracts for spending currency, with a balance check and success or failure callbacks, and for
 * adding it.
 */
using System;

namespace Zalvevex.Purchases
{
    public interface ICurrencyPaymentHandler
    {
        bool ValidateOwnedCurrencyAmount(int neededValue);
        void TryToPay(int value, Action succesCallback, Action failedCallback);
    }

    public interface IAddCurrencyHandler
    {
        void AddCurrency(int value, Action addCallback = null);
    }
}
