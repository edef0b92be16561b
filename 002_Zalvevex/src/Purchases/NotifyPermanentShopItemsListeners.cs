/*
 * Reactive system that reacts to PermanentShopItem components being added in the meta context. It
 * then gives each listener entity the whole current permanent item group, ignoring which entities
 * actually triggered the run.
 */
using Entitas;

namespace Zalvevex.Purchases
{
    public class NotifyPermanentShopItemsListeners : ReactiveSystem<MetaEntity>
    {
        private Contexts _contexts;
        private IGroup<MetaEntity> _listeners;
        private IGroup<MetaEntity> _permanentShopItems;

        public NotifyPermanentShopItemsListeners(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
            _listeners = _contexts.meta.GetGroup(MetaMatcher.PermanentShopItemsListener);
            _permanentShopItems = _contexts.meta.GetGroup(MetaMatcher.PermanentShopItem);
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            // Batches additions, so creating many permanent item entities in one frame results in
            // one notification per listener.
            return context.CreateCollector(MetaMatcher.PermanentShopItem);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return true;
        }

        protected override void Execute(System.Collections.Generic.List<MetaEntity> entities)
        {
            // All listeners share this one array, taken before any listener runs.
            var permanentShopItems = _permanentShopItems.GetEntities();
            foreach (var listenerEntity in _listeners)
            {
                listenerEntity.permanentShopItemsListener.listener.OnPermanentShopItemsChanged(permanentShopItems);
            }
        }
    }
}
