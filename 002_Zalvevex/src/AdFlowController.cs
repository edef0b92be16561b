/*
 * Decides when interstitials may be shown and passes ad requests to the injected AdProvider. It
 * keeps counts of rounds, the time of the last interstitial, and a grace state that starts after a
 * rewarded ad. AdReady, AdStarted and AdEnded each flag the previous stage's meta marker for
 * destruction and create the next one, so the meta context records the current stage of each ad
 * type. Callbacks registered through SignToAdEvents hear when an ad starts and whether it
 * completed.
 */
using UnityEngine;
using Zenject;
using Entitas;
using Zalvevex.Common;

namespace Zalvevex
{
	public class AdFlowController : IAdFlowController
	{
		[Inject] private readonly InAppService _inAppService;
		[Inject] private readonly Contexts _contexts;
		[Inject] private readonly AnalyticsService _analyticsService;
		[Inject] private readonly FirstRunService _firstRunService;

		[Inject] private readonly AdConfig _adConfig;

		public BetterEvent OnRewardedVideoLoaded = new BetterEvent(10);
		public BetterEvent OnAdStarted = new BetterEvent(10);
		public BetterEvent<bool> OnAdFinished = new BetterEvent<bool>(10);
		/// <summary>
		/// Read from RemoteSettings in Init; when false, AdEnded creates no AdEndData entity.
		/// </summary>
		private bool _adEndEnabled = true;

		private AdProvider _adProvider;

		/// <summary>
		/// Counts finished rounds and triggered interstitials since the last successful rewarded
		/// request; once it passes noAdGamesAfterRewarded, the rewarded grace ends.
		/// </summary>
		private int _interstitialsWithoutRewardedAd = 0;
		private int _gamesSinceLastInterstitial = 0;
		/// <summary>
		/// Starts at 0, so the first time check is measured from the start of the app.
		/// </summary>
		private float _lastInterstitialTime;
		private bool _recentlyWatchedRewardedAd = false;

		private float _adStartedTime;
		private bool _lastRunValid = false;
		/// <summary>
		/// True for returning players, so their first game-over interstitial waits
		/// initialTimeBeforeInterstitial instead of the normal gap; any triggered interstitial
		/// clears it.
		/// </summary>
		private bool _isInitialAdDelay;

		/// <summary>
		/// Zenject runs inject methods after field injection, so _firstRunService is already set
		/// here.
		/// </summary>
		[Inject]
		protected void Init(AdProvider adProvider)
		{
			_isInitialAdDelay = !_firstRunService.IsFirstRun;
			_adEndEnabled = RemoteSettings.GetBool("analytics.adEndEnabled", true);
			_adProvider = adProvider;
			// Hands this event object to the provider, so whatever the provider raises reaches
			// this controller's subscribers.
			_adProvider.OnRewardedVideoLoaded = OnRewardedVideoLoaded;
		}

		public void NotifyRoundFinished(int score)
		{
			// Example: with a minimum of 10, a score of 12 counts toward the game gap and marks
			// the run valid, while a score of 5 marks it invalid.
			if (score >= _adConfig.minScoreToShowInterstitials)
			{
				_gamesSinceLastInterstitial++;
				_lastRunValid = true;
			}
			else
				_lastRunValid = false;

			// Every round counts toward ending the grace, whatever the score. With
			// noAdGamesAfterRewarded at 2, the third count clears it.
			_interstitialsWithoutRewardedAd++;

			// Remove ad free time
			if (_interstitialsWithoutRewardedAd > _adConfig.noAdGamesAfterRewarded)
				ResetRecentlyWatchRewardedAd();
		}

		public void NotifyAdEnd()
		{
			_lastInterstitialTime = Time.time;
		}

		public bool TriggerInterstitial(string adPlacement, System.Action<bool> callback = null)
		{
			if (!ShouldDisplayInterstitial())
			{
				if (callback != null) callback(false);
				return false;
			}

			// Counters and the timestamp are updated before the provider call, so the gap restarts
			// even if ProvideInterstitial returns false.
			_isInitialAdDelay = false;
			_interstitialsWithoutRewardedAd++;
            _gamesSinceLastInterstitial = 0;
            _lastInterstitialTime = Time.time;

            _analyticsService.LogEvent("interstitial_ad_request", "placement", adPlacement);
			// The placement is only logged; the provider always receives the id "Interstitial".
			return _adProvider.ProvideInterstitial("Interstitial", callback);
		}

		public bool ShouldDisplayGameOverInterstitial()
		{
			// when paying user says no
			if (_inAppService.IsPayingUser)
			{
				return false;
			}

            // check if an interstitial is ready
			if (!_adProvider.IsInterstitialReady())
				return false;

            // check if there was no recent rewarded ads
            if (DidRecentlyWatchRewardedAd())
                return false;

            // if last run wasn't valid we say no
            if(!_lastRunValid)
                return false;
            
			// check minimal number of games
			if (_gamesSinceLastInterstitial <= _adConfig.minGamesBetweenIntestitials)
				return false;

			// check time limit
			// we have a special case for interstitials after the first time showing timings change
			var timeBetweenInterstitials = _isInitialAdDelay ? _adConfig.initialTimeBeforeInterstitial : _adConfig.minTimeBetweenInterstitials;
			// Example: with a gap of 60 and Time.time at 100, the last interstitial must be before
			// 40.
			if (_lastInterstitialTime < Time.time - timeBetweenInterstitials)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Applies only to the first round of a session, for players with more than one finished
		/// round in total and enough sessions, and only if the config enables it.
		/// </summary>
		public bool ShouldDisplayFirstGameOverInterstitial()
		{
			// when paying user says no
			if (_inAppService.IsPayingUser || !_adProvider.IsInterstitialReady())
				return false;

            // check if there was no recent rewarded ads
            if (DidRecentlyWatchRewardedAd())
                return false;

			// check if user already played
			if (_contexts.meta.roundsFinished.value <= 1)
				return false;

			// check if first run was many sessions ago
			if (_contexts.meta.sessionsCount.value < _adConfig.minSessionsForFirstGameOverInterstitial)
				return false;

			// check if first game
			if (_contexts.meta.thisSessionRounsFinished.value != 1)
				return false;

			return _adConfig.showFirstGameOverInterstitial;
		}

		/// <summary>
		/// Needs at least one finished round in total and enough sessions; there is no per-session
		/// round check.
		/// </summary>
		public bool ShouldDisplayStartupInterstitial()
		{
			// when paying user says no
			if (_inAppService.IsPayingUser || !_adProvider.IsInterstitialReady())
				return false;

            // check if there was no recent rewarded ads
            if (DidRecentlyWatchRewardedAd())
                return false;

			// check if user already played
			if (_contexts.meta.roundsFinished.value <= 0)
				return false;

			// check if first run was many sessions ago
			if (_contexts.meta.sessionsCount.value < _adConfig.minSessionsForStartupInterstitial)
				return false;
			
			return _adConfig.showStartupInterstitial;
		}

        /// <summary>
        /// Gate used by TriggerInterstitial. It checks only paying status, readiness and the
        /// rewarded grace, not the round or time gaps.
        /// </summary>
        private bool ShouldDisplayInterstitial()
        {
			// when paying user says no
			if (_inAppService.IsPayingUser || !_adProvider.IsInterstitialReady())
				return false;

            // check if there was no recent rewarded ads
            if (DidRecentlyWatchRewardedAd())
                return false;

			return true;
        }

		public bool IsAdReady(AdProvider.AdType adType)
		{
			switch (adType)
			{
				case AdProvider.AdType.Interstitial:
					return _adProvider.IsInterstitialReady();
				case AdProvider.AdType.Rewarded:
				// Skippable ads are treated as rewarded when checking readiness.
				case AdProvider.AdType.Skipable:
                    return _adProvider.IsRewardedReady();
				default:
					return false;
			}
		}

		public bool RequestRewardedAd(string placement, System.Action<bool> callback = null)
		{
			_analyticsService.LogEvent("rewarded_ad_request", "placement", placement);
			
			// The grace starts, and the counter resets, only if the provider accepted the request.
			var success = _adProvider.ProvideRewarded(placement, callback);
			if (success)
			{
				_recentlyWatchedRewardedAd = true;
            	_interstitialsWithoutRewardedAd = 0;
			}
			return success;
		}

        public bool DidRecentlyWatchRewardedAd()
        {
            return _recentlyWatchedRewardedAd;
        }

        public void ResetRecentlyWatchRewardedAd()
        {
            _recentlyWatchedRewardedAd = false;
        }

		public void SignToAdEvents(System.Action onAdStarted, System.Action<bool> onAdEnded)
		{
			OnAdStarted.Add(onAdStarted);
			OnAdFinished.Add(onAdEnded);
		}

        /// <summary>
        /// Retires this type's AdStart markers, reports completion to subscribers, then records the
        /// ad's end together with the time measured from AdStarted's timestamp.
        /// </summary>
        public void AdEnded(string id, AdProvider.AdType type, AdProvider.AdStatus status, string placement)
		{
			var entities = _contexts.meta.GetEntities(MetaMatcher.AdStart);
			foreach (var entity in entities)
			{
				if (entity.hasAdStart && entity.adStart.adType == type)
					entity.flagDestroy = true;
			}
			var adPlaybackTime = Time.realtimeSinceStartup - _adStartedTime;
			
			OnAdFinished.Invoke(status == AdProvider.AdStatus.Completed);

			if(_adEndEnabled)
				_contexts.meta.CreateEntity().AddAdEndData(id, type, status, placement, adPlaybackTime);
		}

        /// <summary>
        /// Retires this type's AdReady markers before creating the AdStart marker;
        /// NotifyRewardedAdReadySystem reacts when those markers are flagged.
        /// </summary>
        public void AdStarted(AdProvider.AdType type)
        {
            var entities = _contexts.meta.GetEntities(MetaMatcher.AdReady);
            foreach (var entity in entities)
            {
                if (entity.hasAdReady && entity.adReady.adType == type)
                    entity.flagDestroy = true;
            }

			OnAdStarted.Invoke();
			_adStartedTime = Time.realtimeSinceStartup;

			_contexts.meta.CreateEntity().AddAdStart(type);
        }

        /// <summary>
        /// Clears this type's AdEndData and records readiness, which starts the next cycle.
        /// </summary>
        public void AdReady(AdProvider.AdType type)
        {
            var entities = _contexts.meta.GetEntities(MetaMatcher.AdEndData);
            foreach (var entity in entities)
            {
                if (entity.hasAdEndData && entity.adEndData.type == type)
                    entity.flagDestroy = true;
            }

            _contexts.meta.CreateEntity().AddAdReady(type);
        }
    }
}
