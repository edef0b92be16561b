/*
 * Passes each permanent item added to a meta entity on to every registered listener. Listeners are
 * meta entities that carry a listener component. They are tracked by a group built once in the
 * constructor, so listeners registered later still receive calls.
 */
using Entitas;
using System.Collections.Generic;

namespace Zalvevex.Inventory.PermanentItems
{
    public class NotifyPermanentItemsListenersSystem : ReactiveSystem<MetaEntity>
    {
        readonly Contexts _contexts;

        IGroup<MetaEntity> listeners;

        public NotifyPermanentItemsListenersSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
            listeners = _contexts.meta.GetGroup(MetaMatcher.PermanentItemsListener);
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            // The default collector event is Added, so each newly received item is reported once.
            return context.CreateCollector(MetaMatcher.PermanentItem);
        }

        protected override bool Filter(MetaEntity entity)
        {
            // Checked again because the component may be removed between collection and execution.
            return entity.hasPermanentItem;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            foreach (var entity in entities)
            {
                NotifyListeners(entity);
            }
        }

        private void NotifyListeners(MetaEntity entity)
        {
            // All listeners are called once for every collected item, in group order.
            foreach (var listener in listeners)
            {
                listener.permanentItemsListener.listener.OnPermanentItemAdded(entity.permanentItem.value);
            }
        }
    }
}
