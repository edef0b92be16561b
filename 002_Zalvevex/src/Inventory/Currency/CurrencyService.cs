using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Inventory.Currency
{
    /// <summary>
    /// Changes the coin balance. The change is applied at once, so the balance can be checked again
    /// in the same frame, and a CurrencyChanged entity is left for the currency systems.
    /// </summary>
    public class CurrencyService
    {
        [Inject] private readonly Contexts _contexts;

        /// <summary>
        /// A negative value spends.
        /// </summary>
        public void AddCurrency(int value)
        {
            var currencyEntity = _contexts.meta.currencyEntity;
            int fromValue = currencyEntity.currency.value;
            int toValue = fromValue + value;
            currencyEntity.ReplaceCurrency(new SecureInt(toValue));
            _contexts.meta.CreateEntity().AddCurrencyChanged(fromValue, toValue);
        }
    }
}
