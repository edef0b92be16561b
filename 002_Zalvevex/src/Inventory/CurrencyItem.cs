/*
 * An item asset that, when received, adds its fixed value to the referenced currency.
 */
using UnityEngine;

namespace Zalvevex.Inventory
{
    [CreateAssetMenu(menuName = "Inventory/Currency Item")]
    public class CurrencyItem : Item
    {
        public Purchases.Currency currency;
        public int value;

        public override void Receive()
        {
            currency.AddCurrency(value);
        }
    }
}
