using System;

namespace Zalvevex.Purchases
{
    /// <summary>
    /// The store product an InAppCurrency sells.
    /// </summary>
    [Serializable]
    public class InAppDefinition
    {
        public string productId;
        public bool isConsumable;
    }
}
