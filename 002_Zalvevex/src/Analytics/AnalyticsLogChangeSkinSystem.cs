/*
 * Reports a "skin_equipped" analytics event when a change-skin request component is added in the
 * requests context, sending the requested skin's asset name as "skin_id".
 */
using Entitas;
using System.Collections.Generic;
using Zalvevex.Common;
using Zalvevex.Inventory.Skins;
using Zenject;

namespace Zalvevex.Analytics
{
    public class AnalyticsLogChangeSkinSystem : ReactiveSystem<RequestsEntity>
    {
        [Inject] readonly AnalyticsService _analyticsService;

        public AnalyticsLogChangeSkinSystem(Contexts contexts) : base(contexts.requests)
        {
        }

        protected override ICollector<RequestsEntity> GetTrigger(IContext<RequestsEntity> context)
        {
            return context.CreateCollector(RequestsMatcher.ChangeSkinRequest.Added());
        }

        protected override bool Filter(RequestsEntity entity)
        {
            return entity.hasChangeSkinRequest;
        }

        protected override void Execute(List<RequestsEntity> entities)
        {
            // Only the first collected entity is read, so each run logs one event even when
            // several change requests were collected.
            _analyticsService.LogEvent("skin_equipped", "skin_id", entities[0].changeSkinRequest.skin.name);
        }
    }
}
