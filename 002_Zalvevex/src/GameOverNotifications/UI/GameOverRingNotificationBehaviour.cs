/*
 * Shared logic for permanent-item ring offers. An offer is available when the subclass condition
 * holds, the item isn't owned and enough finished rounds have passed since it was last shown.
 * Showing the offer stores the current round count under the subclass key, which restarts that
 * delay.
 */
using Zalvevex.Common;
using Zalvevex.Inventory.PermanentItems;
using UnityEngine;
using Zenject;

namespace Zalvevex.GameOverNotifications.UI
{
    public abstract class GameOverRingNotificationBehaviour : GameOverNotificationBehaviour
    {
        public PermanentItem item;
        public int roundsShowDelay;
        [Inject] private readonly IStorageService _storageService;

        protected abstract bool ShouldOfferBeShown();

        protected abstract string GetSaveKey();

        public override bool IsAvailable()
        {
            return ShouldOfferBeShown() && !OwnsItem() && HasRoundsDelayPassed();
        }

        private bool HasRoundsDelayPassed()
        {
            // With no stored value, the -99 default makes the gap large: 3 rounds finished gives
            // 3-(-99)=102. If the offer was shown at round 10 with a delay of 3, round 12 gives 2
            // and it stays hidden, while round 13 gives 3 and it passes.
            return _contexts.meta.roundsFinished.value - _storageService.GetInt(GetSaveKey(), -99) >= roundsShowDelay;
        }

        private bool OwnsItem()
        {
            return _contexts.meta.GetEntitiesWithPermanentItem(item).Count >= 1;
        }

        public override void SetVisibility(bool isVisible)
        {
            base.SetVisibility(isVisible);
            if (isVisible)
            {
                _storageService.SetInt(GetSaveKey(), _contexts.meta.roundsFinished.value);
            }
        }
    }
}
