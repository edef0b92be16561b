/*
 * Passes each unlock-skin request to every meta entity that has a NewUnlockedSkinListener, calling
 * OnSkinUnlocked with the unlocked skin. It does not flag requests for destruction;
 * UnlockSkinSystem reacts to the same requests and flags them.
 */
using System.Collections.Generic;
using Entitas;


namespace Zalvevex.Inventory.Skins
{
    public class NotifySkinUnlockedListenersSystem : ReactiveSystem<RequestsEntity>
    {
        private IGroup<MetaEntity> _listeners;
        public NotifySkinUnlockedListenersSystem(Contexts contexts) : base(contexts.requests)
        {
            _listeners = contexts.meta.GetGroup(MetaMatcher.NewUnlockedSkinListener);
        }

        protected override ICollector<RequestsEntity> GetTrigger(IContext<RequestsEntity> context)
        {
            return context.CreateCollector(RequestsMatcher.UnlockSkinRequest);
        }

        protected override bool Filter(RequestsEntity entity)
        {
            return entity.hasUnlockSkinRequest;
        }

        protected override void Execute(List<RequestsEntity> entities)
        {
            foreach (var request in entities)
            {
                // Listeners are called in group order, and each one receives every request in the
                // batch.
                foreach (var listenerEntity in _listeners)
                {
                    listenerEntity.newUnlockedSkinListener.listener.OnSkinUnlocked(request.unlockSkinRequest.value);
                }
            }
        }
    }
}
