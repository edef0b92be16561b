/*
 * Collects meta entities that get a MetaLevelChanged component and, on each run, logs one level_up
 * analytics event per entity with the new level as its level parameter. The filter re-checks the
 * component because an entity can lose it between collection and execution.
 */
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Analytics
{
    public class AnalyticsLogLevelUpSystem : ReactiveSystem<MetaEntity>
    {
        [Inject] readonly AnalyticsService _analyticsService;

        public AnalyticsLogLevelUpSystem(Contexts contexts) : base(contexts.meta)
        {
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            return context.CreateCollector(MetaMatcher.MetaLevelChanged);
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasMetaLevelChanged;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            foreach (var entity in entities)
            {
                _analyticsService.LogEvent("level_up", "level", entity.metaLevelChanged.newLevel);
            }
        }
    }
}
