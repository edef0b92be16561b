/*
 * Adds the meta-level systems in sequence: initialisation, level-up readiness flagging, the
 * level-up, analytics logging and listener notification, all given the same contexts.
 */
using Zalvevex.Analytics;

namespace Zalvevex.Inventory.MetaLevel {
    public class MetaLevelSystem : InjectableFeature {
        public MetaLevelSystem(Contexts contexts) {
            Add(new InitMetaLevelSystem(contexts));
            Add(new FlagPlayerLevelUpReadySystem(contexts));
            Add(new MetaLevelUpSystem(contexts));
            Add(new AnalyticsLogLevelUpSystem(contexts));
            Add(new NotifyMetaLevelListenersSystem(contexts));
        }
    }
}
