/*
 * Composes the purchase features (in-app, permanent shop, currency shop and coins ad), each built
 * from the same Contexts.
 */
using Zenject;

namespace Zalvevex.Purchases {
    public class PurchasesSystem : InjectableFeature {
        public PurchasesSystem(Contexts contexts) {
            Add(new InAppSystem(contexts));
            Add(new PermanentShopItemsSystem(contexts));
            Add(new CurrencyShopItemsSystem(contexts));
            Add(new CoinsAdSystem(contexts));
        }
    }
}
