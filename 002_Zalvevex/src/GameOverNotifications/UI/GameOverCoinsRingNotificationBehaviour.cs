/*
 * Ring offer tied to the monetization service's AdWatched flag. Its own storage key keeps its
 * round delay separate from the other ring offers.
 */
using Zalvevex.Inventory.Currency;
using UnityEngine;
using Zenject;

namespace Zalvevex.GameOverNotifications.UI
{
    public class GameOverCoinsRingNotificationBehaviour : GameOverRingNotificationBehaviour
    {
        [Inject] private readonly MonetizationService _monetizationService;

        protected override bool ShouldOfferBeShown()
        {
            return _monetizationService.AdWatched;
        }

        protected override string GetSaveKey()
        {
            return "tbs.lastCoinsRingShownRoundsCount";
        }
    }
}
