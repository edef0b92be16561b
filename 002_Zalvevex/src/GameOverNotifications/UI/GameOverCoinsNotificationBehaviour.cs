/*
 * Shows the coins collected in the finished round and offers a rewarded ad that grants the same
 * amount again. The game-over window must be handed in through InjectGameOverWindow before Refresh
 * or IsAvailable run, since both read its flags. A successful ad sets HasWatchedAd, which makes
 * IsAvailable false for this notification from then on.
 */
using Zalvevex.Common;
using Zalvevex.Inventory.Currency;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.GameOverNotifications.UI
{
    public class GameOverCoinsNotificationBehaviour : GameOverNotificationBehaviour
    {
        public TextMeshProUGUI coinsText;
        public Button doubleCoinsButton;
        public GameObject ring;
        [Inject] private readonly LocalizationService _localizationService;
        [Inject] private readonly IAdService _adService;
        [Inject] private readonly CurrencyService _currencyService;
        [Inject] private readonly AnimateCurrencyGainedService _animateCurrencyGainedService;
        [Inject] private readonly AnalyticsService _analyticsService;
        [Inject] private readonly MonetizationService _monetizationService;

        /// <summary>
        /// Copied from the round entity by Refresh, and the click and ad callback use this stored
        /// value, so Refresh must run before the button can be pressed.
        /// </summary>
        private int _currencyCollected;

        protected override void Awake()
        {
            base.Awake();

            doubleCoinsButton.onClick.AddListener(OnDoubleCoinsButtonClick);
        }

        public override void Refresh()
        {
            var ringOfWealthOwned = _monetizationService.IsRingOfWealthOwned();            

            _currencyCollected = _contexts.meta.roundEntity.currencyCollected.value;

            coinsText.text = string.Format(_localizationService.GetLocalizedText("GAMEOVER_COINS_COLLECTED"), _currencyCollected);
            // The ring and the double button are never visible together, because the button
            // requires the ring not to be owned. The button also needs the monetization service's
            // approval and no completed quests already shown in this window.
            doubleCoinsButton.gameObject.SetActive(!ringOfWealthOwned && _monetizationService.ShouldDisplayDoubleCoinsButton() && !_gameOverWindow.HasShownCompletedQuests);
            ring.gameObject.SetActive(ringOfWealthOwned);
        }

        public override bool IsAvailable()
        {
            return _contexts.meta.roundEntity.currencyCollected.value > 0 && !_gameOverWindow.HasWatchedAd && _monetizationService.ShouldDisplayDoubleCoinsButton();
        }

        private void OnDoubleCoinsButtonClick()
        {
            // The entity records twice the collected amount before the ad starts, e.g. 40
            // collected gives 80.
            _contexts.meta.CreateEntity().AddDoubleAdSCReward(false, _currencyCollected * 2);
            _adService.ShowRewardedAd("DoubleCoins", OnAdWatched);
        }

        private void OnAdWatched(bool succesfull)
        {
            if (succesfull)
            {
                // The target is read before AddCurrency, so it is the balance after the grant: 500
                // held plus 40 collected animates up to 540.
                _animateCurrencyGainedService.AddRequest(doubleCoinsButton.transform.position, (int)_contexts.meta.currency.value + _currencyCollected);
                _currencyService.AddCurrency(_currencyCollected);

                _analyticsService.LogEvent("round_double_rewards", "gold", _currencyCollected);

                doubleCoinsButton.gameObject.SetActive(false);
                _gameOverWindow.HasWatchedAd = true;
            }
            else
            {
                // On failure, the button stays only if another rewarded ad is ready.
                doubleCoinsButton.gameObject.SetActive(_adService.IsAdReady(AdProvider.AdType.Rewarded));
            }
        }
    }
}
