/*
 * Bundles four trap-avoidance quest systems into one feature, each built from the same shared
 * contexts.
 */
namespace Zalvevex.Quests
{
    public class AvoidTrapsQuestSystem : InjectableFeature
    {
        public AvoidTrapsQuestSystem(Contexts contexts)
        {
            Add(new AvoidCycleTrapQuestSystem(contexts));
            Add(new AvoidProjectileTrapQuestSystem(contexts));
            // The threatening-shooting-trap cleanup is added before the shooting-trap quest
            // system.
            Add(new CleanThreateningShootingTrapsSystem(contexts));
            Add(new AvoidShootingTrapQuestSystem(contexts));
        }
    }
}
