/*
 * Amount paired with a currency; paying, checking affordability and building price text all go
 * through that currency.
 */
using System;

using UnityEngine;

namespace Zalvevex.Purchases
{
    [Serializable]
    public class Price
    {
        public Currency currency;
        public int value;

        public void TryToPay(Action succesCallback, Action failedCallback)
        {
            currency.TryToPay(value, succesCallback, failedCallback);
        }

        public string GetPriceString()
        {
            return string.Format(currency.GetValueFormat(), value);
        }
        
        public string GetPriceString(bool isAffordable, Color unaffordableColor)
        {
            // Affordable prices are wrapped in a white color tag and others in the given color.
            // Example: 250 soft coins, unaffordable in red, gives <color=#FF0000>250<sprite
            // name=coin></color>.
            return $"<color=#{(isAffordable ? ColorUtility.ToHtmlStringRGB(Color.white) : ColorUtility.ToHtmlStringRGB(unaffordableColor))}>{string.Format(currency.GetValueFormat(), value)}</color>";
        }

        public bool IsAffordable()
        {
            return currency.ValidateOwnedCurrencyAmount(value);
        }
    }
}
