/*
 * Meta-context component holding a listener that NotifyCurrencyShopItemsListeners calls with the
 * full item set.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Purchases
{
    [Meta]
    public class CurrencyShopItemsListener : IComponent
    {
        public ICurrencyShopItemsListener listener;
    }

}
