/*
 * Bundles currency shop item initialisation and listener notification into one feature, registered
 * in that order.
 */
using Zenject;

namespace Zalvevex.Purchases {
    public class CurrencyShopItemsSystem : InjectableFeature {
        public CurrencyShopItemsSystem(Contexts contexts) {
            Add(new InitCurrencyShopItemsSystem(contexts));
            Add(new NotifyCurrencyShopItemsListeners(contexts));
        }
    }
}
