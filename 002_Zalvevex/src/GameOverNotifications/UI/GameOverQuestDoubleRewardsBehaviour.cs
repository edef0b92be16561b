/*
 * Offers a rewarded ad that doubles the gold from completed quests. Init stores the gold amount
 * and shows the button only while a rewarded ad is ready. On success the gold is granted a second
 * time, the notification hides itself, the monetization service is told, and the window's
 * HasWatchedAd flag is set, which the coins notification checks in IsAvailable.
 */
using Zalvevex.Common;
using Zalvevex.Inventory.Currency;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.GameOverNotifications.UI
{
    public class GameOverQuestDoubleRewardsBehaviour : GameOverNotificationBehaviour
    {
        public Button doubleRewardsButton;
        public Transform startAnimateExpPosition;
        public Transform startAnimateCurrencyPosition;
        [Inject] private readonly IAdService _adService;
        [Inject] private readonly CurrencyService _currencyService;
        [Inject] private readonly AnimateCurrencyGainedService _animateCurrencyGainedService;
        [Inject] private readonly AnalyticsService _analyticsService;
        [Inject] private readonly MonetizationService _monetizationService;

        /// <summary>
        /// Set by Init, which must run before the button is clicked; otherwise the default of zero
        /// is what gets doubled and granted.
        /// </summary>
        private int _currencyToGain;

        public void Init(int currency)
        {
            _currencyToGain = currency;
            Refresh();
        }

        protected override void Awake()
        {
            base.Awake();

            doubleRewardsButton.onClick.AddListener(OnDoubleCoinsButtonClick);
        }

        public override void Refresh()
        {
            doubleRewardsButton.gameObject.SetActive(IsAvailable());
        }

        public override bool IsAvailable()
        {
            return _adService.IsAdReady(AdProvider.AdType.Rewarded);
        }

        private void OnDoubleCoinsButtonClick()
        {
            // The first argument is true here and false in the coins notification. The amount is
            // twice the quest gold, e.g. 30 gives 60.
            _contexts.meta.CreateEntity().AddDoubleAdSCReward(true, _currencyToGain * 2);
            _adService.ShowRewardedAd("DoubleCoins", OnAdWatched);
        }

        private void OnAdWatched(bool succesfull)
        {
            if (succesfull)
            {
                GiveGoldReward();
                gameObject.SetActive(false);
                _monetizationService.QuestRewardsDoubled();
                _gameOverWindow.HasWatchedAd = true;
            }
            else
            {
                doubleRewardsButton.gameObject.SetActive(_adService.IsAdReady(AdProvider.AdType.Rewarded));
            }
        }

        private void GiveGoldReward()
        {
            // Read before AddCurrency, so the target is the new balance: 200 held plus 30 animates
            // up to 230.
            _animateCurrencyGainedService.AddRequest(startAnimateCurrencyPosition.transform.position, (int)_contexts.meta.currency.value + _currencyToGain);
            _currencyService.AddCurrency(_currencyToGain);
            _analyticsService.LogEvent("quest_double_rewards", "gold", _currencyToGain);
        }
    }
}
