/*
 * Reactive system that runs whenever CurrencyShopItem components are added in the meta context. It
 * sends the complete current item set to every registered listener, not only the entities that
 * changed, so listeners can rebuild their view from one array.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex.Purchases
{
    public class NotifyCurrencyShopItemsListeners : ReactiveSystem<MetaEntity>
    {
        private Contexts _contexts;
        private IGroup<MetaEntity> _listeners;
        private IGroup<MetaEntity> _currencyShopItems;


        public NotifyCurrencyShopItemsListeners(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
            _listeners = _contexts.meta.GetGroup(MetaMatcher.CurrencyShopItemsListener);
            _currencyShopItems = _contexts.meta.GetGroup(MetaMatcher.CurrencyShopItem);
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            // Collects entities when CurrencyShopItem is added, so several additions in one frame
            // lead to a single call per listener.
            return context.CreateCollector(MetaMatcher.CurrencyShopItem);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return true;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            // The snapshot is taken once, so every listener receives the same array.
            var currencyShopItems = _currencyShopItems.GetEntities();
            foreach (var listenerEntity in _listeners)
            {
                listenerEntity.currencyShopItemsListener.listener.OnCurrencyShopItemsChanged(currencyShopItems);
            }
        }
    }
}
