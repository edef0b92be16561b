/*
 * Feature that registers the skin systems in run order. It loads unlocked and current skins,
 * handles change, unlock, experience and level-up requests, notifies listeners, and saves.
 */
namespace Zalvevex.Inventory.Skins
{
    public class MetaSkinSystem : InjectableFeature
    {
        public MetaSkinSystem(Contexts contexts)
            : base("Meta Skin System")
        {
            Add(new InitUnlockedSkinsSystem(contexts));
            Add(new InitCurrentSkinSystem(contexts));
            Add(new SaveCurrentSkinSystem(contexts));

            // Each analytics logger is added just before the system that handles the same request,
            // so it runs first in each execution.
            Add(new Zalvevex.Analytics.AnalyticsLogChangeSkinSystem(contexts));
            Add(new ChangeSkinSystem(contexts));

            Add(new Zalvevex.Analytics.AnalyticsLogUnlockSkinSystem(contexts));
            Add(new UnlockSkinSystem(contexts));

            Add(new IncreaseSkinExperienceSystem(contexts));
            Add(new LevelUpSkinSystem(contexts));

            Add(new NotifySkinUnlockedListenersSystem(contexts));

            Add(new SaveUnlockedSkinSystem(contexts));
        }
    }
}
