/*
 * Sets the unique free coins flag to true once the seconds left reach zero or below, and to false
 * otherwise. It writes the flag only when the value changes, so listeners hear real transitions
 * rather than every per-frame replacement of the time.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex.Purchases
{
    public class FlagFreeCoinsAvailableSystem : ReactiveSystem<MetaEntity>
    {
        private readonly Contexts _contexts;

        public FlagFreeCoinsAvailableSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.TimeLeftToFreeCoins);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasTimeLeftToFreeCoins;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            var current = _contexts.meta.isFreeCoinsAvailable;
            // Example: 0.4 seconds left gives false, and 0 gives true.
            var next = entities[0].timeLeftToFreeCoins.value <= 0;

            if (next != current)
            {
                _contexts.meta.isFreeCoinsAvailable = next;
            }
        }
    }
}
