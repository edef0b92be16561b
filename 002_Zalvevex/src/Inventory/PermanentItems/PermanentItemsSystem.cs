/*
 * Feature that groups the permanent item systems in run order: load saved items, notify listeners,
 * then save the owned list.
 */
namespace Zalvevex.Inventory.PermanentItems
{
    public class PermanentItemsSystem : InjectableFeature
    {
        public PermanentItemsSystem(Contexts contexts)
        {
            Add(new InitPermanentItemsSystem(contexts));
            Add(new NotifyPermanentItemsListenersSystem(contexts));
            Add(new SavePermanentItemsSystem(contexts));
        }
    }
}
