/*
 * Passes each change of the free coins flag to every entity holding a FreeCoinsAvailableListener,
 * sending the current flag value.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex.Purchases
{
    public class NotifyFreeCoinsAvailableListenersSystem : ReactiveSystem<MetaEntity>
    {
        private readonly Contexts _contexts;
        private IGroup<MetaEntity> listeners;

        public NotifyFreeCoinsAvailableListenersSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
            listeners = _contexts.meta.GetGroup(MetaMatcher.FreeCoinsAvailableListener);
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            // Reacting to both adding and removing covers the flag turning on and off.
            // FlagFreeCoinsAvailableSystem writes the flag only on real changes, so listeners are
            // not called every frame.
            return context.CreateCollector(MetaMatcher.FreeCoinsAvailable.AddedOrRemoved());
        }

        protected override bool Filter(MetaEntity entity)
        {
            return true;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            foreach (var listenerEntity in listeners)
            {
                listenerEntity.freeCoinsAvailableListener.listener.OnFreeCoinsAvailableChanged(_contexts.meta.isFreeCoinsAvailable);
            }
        }
    }
}
