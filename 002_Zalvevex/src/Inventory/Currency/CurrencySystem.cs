/*
 * Gathers the currency systems into one feature, each built with the same shared contexts, and
 * adds them in a fixed order: setup and loading, round counting, analytics, currency changes, then
 * view and listener updates.
 */
namespace Zalvevex.Inventory.Currency
{
    public class CurrencySystem : InjectableFeature
    {
        public CurrencySystem(Contexts contexts)
        {
            Add(new InitCoinsMultiplierSystem(contexts));
            Add(new LoadCurrencyOnStartSystem(contexts));
            Add(new AddCoinsMultiplierItemEffect(contexts));
            Add(new CountCoinsInRoundSystem(contexts));
            
            //analytics
            Add(new ChangeCurrencyAnalyticsSystem(contexts));
            Add(new OneRunCurrencyAnalyticsSystem(contexts));
            
            //business logic
            Add(new ChangeCurrencySystem(contexts));

            //ui logic
            Add(new UpdateCurrencyViewSystem(contexts));
            Add(new NotifyCurrencyChangedListenersSystem(contexts));
            // The quest currency system is added last, after the view and listener systems.
            Add(new AddCurrencyForQuestSystem(contexts));
        }
    }
}
