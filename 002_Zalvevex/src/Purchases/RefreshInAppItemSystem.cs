/*
 * Reactive system that tells every Ui-context in-app item listener to refresh when the meta
 * InAppStoreReady flag is added.
 */
using System.Collections.Generic;
using Entitas;


namespace Zalvevex.Purchases
{
    public class RefreshInAppItemSystem : ReactiveSystem<MetaEntity>
    {
        private Contexts _contexts;
        private IGroup<UiEntity> _listeners;


        public RefreshInAppItemSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
            _listeners = _contexts.ui.GetGroup(UiMatcher.InAppItemListener);
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.InAppStoreReady);
        }

        protected override bool Filter(MetaEntity entity)
        {
            // Skips entities whose flag was removed again before the system ran.
            return entity.isInAppStoreReady;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            // Each listener is called once per run, however many entities triggered it.
            foreach (var listenerEntity in _listeners)
            {
                listenerEntity.inAppItemListener.instance.RefreshOnInAppStoreReady();
            }
        }
    }
}
