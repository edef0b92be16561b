/*
 * Opens the rate-us popup at game over when the player has not rated, enough time has passed since
 * it was last shown, the meta level is high enough and the run met any one threshold. Opening
 * records the current time, and finishing the popup closes the window.
 */
using Zalvevex.Common.GUI;
using Zalvevex.GameOverNotifications.UI;
using Zalvevex.GameOverWindow;
using Zalvevex.RateUs;
using UnityEngine;
using Zenject;

namespace Zalvevex.GameOverWindow
{
	public class RateUsPanelBehaviour : GameOverPanelBehaviour
	{
		[Inject]
		private readonly RateUsConfig _rateUsConfig;
		[Inject]
		private readonly IRateUsPopup _rateUsPopup;
		
		protected override void Awake()
		{
			base.Awake();
			
			_window.Opened.Add(WindowOpened);
		}

		/// <summary>
		/// This panel has no sub-panels that need the game-over window.
		/// </summary>
		protected override void InjectGameOverWindowToPanels(GameOverWindowBehaviour gameOverWindow)
		{
			
		}

		private void WindowOpened()
		{
			_rateUsPopup.Show(OnRateusPopupComplete);
			_contexts.meta.ReplaceLastRateUsShownDate(UnbiasedTime.Instance.Now());
		}

		public override bool CanBeShown() {
			return !HasRated() && HasPassedDelay() && HasMinLevel() && HadGoodRun();
		}

		private bool HasMinLevel() {
			return (int)_contexts.meta.metaLevel.value >= _rateUsConfig.minMetaLevel;
		}

		private bool HasRated() {
			return _contexts.meta.hasRatedUs.value;
		}

		private bool HasPassedDelay() {
			// With a delay of 86400 seconds and the popup last shown 20 hours ago, 72000 is below
			// the limit and the check fails.
			return (UnbiasedTime.Instance.Now() - _contexts.meta.lastRateUsShownDate.value).TotalSeconds >= _rateUsConfig.delayBeforeNextRateUs;
		}

		private bool HadGoodRun() {
			var round = _contexts.meta.roundEntity;
			return round.distance.value >= _rateUsConfig.minDistance ||
			       round.expGained.value >= _rateUsConfig.minExpGained ||
			       round.currencyCollected.value >= _rateUsConfig.minCoinsCollected;
		}

		private void OnRateusPopupComplete()
		{
			_window.Close();
		}
	}
}
