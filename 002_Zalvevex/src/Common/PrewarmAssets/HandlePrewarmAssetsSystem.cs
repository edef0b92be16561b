/*
 * Prewarms pooled assets for the starting biome once a prewarm request is pending and the game is
 * in the main menu. It reacts to the request flag being set and to the game state changing, so
 * whichever of the two comes last starts the work. The pooled objects come from the biome's entry
 * in PrewarmMapConfig, and the request is cleared only after prewarming.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;
using Zalvevex.Common.PrewarmAssets;
using Zenject;

namespace Zalvevex.Common.PrewarmAssets
{
    public class HandlePrewarmAssetsSystem : MultiReactiveSystem<Entity, Contexts>
    {
        private Contexts _contexts;
        [Inject] private ObjectPoolService _poolService;
        [Inject] private PrewarmMapConfig _prewarmMapConfig;

        public HandlePrewarmAssetsSystem(Contexts contexts) : base(contexts)
        {
            _contexts = contexts;
        }

        protected override ICollector[] GetTrigger(Contexts contexts)
        {
            return new ICollector[]
            {
                contexts.requests.CreateCollector(RequestsMatcher.PrewarmAssetsRequest),
                contexts.meta.CreateCollector(MetaMatcher.GameState)
            };
        }

        protected override bool Filter(Entity entity)
        {
            var requestsEntity = entity as RequestsEntity;
            var metaEntity = entity as MetaEntity;

            return requestsEntity?.isPrewarmAssetsRequest == true ||
                   metaEntity?.hasGameState == true && metaEntity.gameState.current == GameState.MainMenu;
        }

        protected override void Execute(List<Entity> entities)
        {
            // Both conditions are read from the contexts rather than from the collected entities,
            // because a trigger from one context says nothing about the other.
            if (!_contexts.requests.isPrewarmAssetsRequest) return;

            if (_contexts.meta.gameState.current == GameState.MainMenu)
            {
                Prewarm();
            }
        }

        private void Prewarm()
        {
            // The starting biome is present here because RequestPrewarmAssetsSystem raises the
            // request only after that component is added.
            var biome = _contexts.meta.startingBiome.value;
            var config = _prewarmMapConfig.GetPrewarmConfig(biome);

            // With no config for the biome the request flag stays set, so the next trigger tries
            // again.
            if (config == null) return;

            _poolService.Prewarm(config);

            _contexts.requests.isPrewarmAssetsRequest = false;
        }
    }
}
