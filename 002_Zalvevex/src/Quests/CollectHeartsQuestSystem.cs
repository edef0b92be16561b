/*
 * Advances a collect-hearts quest each time an extra-life pickup is picked up. The trigger gathers
 * picked pickup entities from the core context, the filter keeps only extra-life pickups, and the
 * handler adds one to the quest entity's progress in the meta context.
 */
using Entitas;
using Zalvevex.Effect.Pickup;
using UnityEngine;

namespace Zalvevex.Quests
{
    public class CollectHeartsQuestSystem : QuestHandlerSystem<CollectHeartsQuest, CoreEntity>
    {
        public CollectHeartsQuestSystem(Contexts contexts) : base(contexts.core, contexts.meta)
        {
        }

        protected override ICollector<CoreEntity> GetTrigger(IContext<CoreEntity> context)
        {
            return context.CreateCollector(
                CoreMatcher.AllOf(CoreMatcher.Pickup, CoreMatcher.Picked));
        }

        /// <summary>
        /// The pickup config is checked here, not in the trigger, so other picked pickup types add
        /// no progress.
        /// </summary>
        protected override bool Filter(CoreEntity entity)
        {
            return entity.isPickup && entity.hasPicked && entity.hasPickupConfig &&
                (entity.pickupConfig.configObject is ExtraLifePickup);
        }

        protected override void HandleQuest(CoreEntity entity, MetaEntity questEntity, CollectHeartsQuest quest)
        {
            // One step per heart, e.g. progress 2 becomes 3.
            questEntity.ReplaceProgress(questEntity.progress.value + 1);
        }
    }
}
