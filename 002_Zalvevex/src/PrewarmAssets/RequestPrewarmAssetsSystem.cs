/*
 * Raises the unique prewarm request flag whenever a starting biome is added to a meta entity.
 * HandlePrewarmAssetsSystem consumes that flag, so the biome it reads is already present when
 * prewarming runs.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex.PrewarmAssets
{
    public class RequestPrewarmAssetsSystem : ReactiveSystem<MetaEntity>
    {
        private Contexts _contexts;

        public RequestPrewarmAssetsSystem(Contexts contexts) : base(contexts.meta)
        {
            _contexts = contexts;
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.StartingBiome.Added());
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasStartingBiome;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            _contexts.requests.isPrewarmAssetsRequest = true;
        }
    }
}
