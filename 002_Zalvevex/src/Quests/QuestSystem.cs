using Zalvevex.GameOverWindow;
using Zalvevex.Quests.Generation;

namespace Zalvevex.Quests
{
    /// <summary>
    /// Root quest feature: load, progress from the game's events, completion, hand-out on a timer,
    /// reward claim, listeners, saving, and the end-of-frame destruction of finished quests, with the
    /// game-over window that shows them.
    /// </summary>
    public class QuestSystem : InjectableFeature
    {
        public QuestSystem(Contexts contexts)
        {
            Add(new LoadQuestsOnStartSystem(contexts));

            // the game-over window, hidden before any quest is handed out; the best scores are saved
            // before it opens and reads them
            Add(new SaveTopScoresSystem(contexts));
            Add(new GameOverWindowSystem(contexts));

            // progress
            Add(new CatchPickupDroppingNPCQuestSystem(contexts));
            Add(new CollectCoinsQuestSystem(contexts));
            Add(new CollectHeartsQuestSystem(contexts));
            Add(new DestructibleQuestSystem(contexts));
            Add(new KillMonstersQuestSystem(contexts));
            Add(new PassDistanceInBiomeQuestSystem(contexts));
            Add(new PassDistanceQuestSystem(contexts));
            Add(new TrapKillsQuestSystem(contexts));
            Add(new UnlockBiomeQuestSystem(contexts));
            Add(new VisitBiomesQuestSystem(contexts));
            Add(new VisitTilesetsQuestSystem(contexts));
            Add(new ResetOneRunQuestsSystem(contexts));
            Add(new CompleteQuestsSystem(contexts));

            // hand-out
            Add(new GenerateQuestSystem(contexts));
            Add(new RemoveLastRerolledQuest(contexts));
            Add(new SetLastQuestClaimedDateSystem(contexts));
            Add(new SetNextQuestAvailableDateSystem(contexts));
            Add(new RefreshTimeToNextQuestSystem(contexts));

            // rewards, listeners, saving
            Add(new ClaimQuestRewardSystem(contexts));
            Add(new NotifyQuestListenersSystem(contexts));
            Add(new SaveActiveQuestsSystem(contexts));
            Add(new SaveQuestsTiersSystem(contexts));
            Add(new SaveLastQuestClaimedDateSystem(contexts));
            Add(new SaveNextQuestAvailableDateSystem(contexts));
            Add(new SaveLastTimeQuestsVisibleDateSystem(contexts));
            Add(new DestroyQuestsSystem(contexts));
        }
    }
}
