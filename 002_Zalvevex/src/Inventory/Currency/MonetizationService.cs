using Zalvevex.Common;
using Zalvevex.Inventory.PermanentItems;
using Zenject;

namespace Zalvevex.Inventory.Currency
{
    /// <summary>
    /// Decides which coin offers the game-over screen makes: double coins by rewarded ad, the free
    /// coins gift, and the Ring of Wealth once a doubling ad has been watched.
    /// </summary>
    public class MonetizationService
    {
        [Inject] private readonly Contexts _contexts;
        [Inject] private readonly IAdService _adService;
        [Inject] private readonly PermanentItemsService _permanentItemsService;
        [Inject] private readonly CurrencyConfig _currencyConfig;

        private int _freeCoinsValue;

        /// <summary>
        /// True once quest rewards have been doubled by a rewarded ad in this session.
        /// </summary>
        public bool AdWatched { get; private set; }

        public bool IsRingOfWealthOwned()
        {
            return _permanentItemsService.IsItemOwned(_currencyConfig.coinsMultiplierItem);
        }

        /// <summary>
        /// Doubling needs a ready rewarded ad, and is not offered when the free coins that are
        /// available now would give more than the round's coins.
        /// </summary>
        public bool ShouldDisplayDoubleCoinsButton()
        {
            if (!_adService.IsAdReady(AdProvider.AdType.Rewarded))
            {
                return false;
            }

            return !ShouldDisplayFreeCoinsNotification() ||
                   _contexts.meta.roundEntity.currencyCollected.value >= _freeCoinsValue;
        }

        public void SetFreeCoinsValue(int value)
        {
            _freeCoinsValue = value;
        }

        public bool ShouldDisplayFreeCoinsNotification()
        {
            return _contexts.meta.isFreeCoinsAvailable;
        }

        public void QuestRewardsDoubled()
        {
            AdWatched = true;
        }
    }
}
