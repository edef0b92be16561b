/*
 * Bundles permanent shop item initialisation and listener notification into one feature,
 * registered in that order.
 */
using Zenject;

namespace Zalvevex.Purchases {
    public class PermanentShopItemsSystem : InjectableFeature {
        public PermanentShopItemsSystem(Contexts contexts) {
            Add(new InitPermanentShopItemsSystem(contexts));
            Add(new NotifyPermanentShopItemsListeners(contexts));
        }
    }
}
