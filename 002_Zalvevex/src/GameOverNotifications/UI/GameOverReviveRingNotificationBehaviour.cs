/*
 * Ring offer shown once the player has revived, either by ad or at least once for currency. Its
 * own storage key tracks its round delay.
 */
using UnityEngine;

namespace Zalvevex.GameOverNotifications.UI
{
    public class GameOverReviveRingNotificationBehaviour : GameOverRingNotificationBehaviour
    {
        protected override bool ShouldOfferBeShown()
        {
            return _contexts.meta.usedAdRevive.value || _contexts.meta.revivesForCurrencyCount.value >= 1;
        }

        protected override string GetSaveKey()
        {
            return "tbs.lastReviveRingShownRoundsCount";
        }
    }
}
