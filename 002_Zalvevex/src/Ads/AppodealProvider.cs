using System;
using System.Collections;
using UnityEngine;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Ads
{
    /// <summary>
    /// The game's adapter to the Appodeal network. No ad SDK is linked into this build, so the
    /// adapter plays the network's part itself: both ad types are loaded at start (as cached by
    /// the network), each reloads loadSeconds after its showing, and every ad plays playSeconds
    /// of real time to the end.
    /// </summary>
    public class AppodealProvider : AdProvider
    {
        public float loadSeconds = 1f;
        public float playSeconds = 1f;

        [Inject] private readonly IAdFlowController _adFlowController;

        private bool _interstitialReady;
        private bool _rewardedReady;
        private bool _playing;
        private int _shownAds;

        private void Awake()
        {
            // Ready before any Start, so the startup interstitial can be shown at boot.
            Loaded(AdType.Interstitial);
            Loaded(AdType.Rewarded);
        }

        public override bool IsInterstitialReady()
        {
            return _interstitialReady;
        }

        public override bool IsRewardedReady()
        {
            return _rewardedReady;
        }

        public override bool ProvideInterstitial(string placement, Action<bool> callback)
        {
            // One ad plays at a time.
            if (!IsInterstitialReady() || _playing)
                return false;

            _interstitialReady = false;
            StartCoroutine(Play(AdType.Interstitial, placement, callback));
            return true;
        }

        public override bool ProvideRewarded(string placement, Action<bool> callback)
        {
            if (!IsRewardedReady() || _playing)
                return false;

            _rewardedReady = false;
            StartCoroutine(Play(AdType.Rewarded, placement, callback));
            return true;
        }

        private IEnumerator Reload(AdType type)
        {
            yield return new WaitForSecondsRealtime(loadSeconds);
            Loaded(type);
        }

        private void Loaded(AdType type)
        {
            if (type == AdType.Interstitial)
                _interstitialReady = true;
            else
                _rewardedReady = true;

            _adFlowController.AdReady(type);
            if (type == AdType.Rewarded && OnRewardedVideoLoaded != null)
                OnRewardedVideoLoaded.Invoke();
        }

        private IEnumerator Play(AdType type, string placement, Action<bool> callback)
        {
            // Readiness was cleared before the start is reported, so listeners told of the start
            // already see the ad as not ready.
            _playing = true;
            _adFlowController.AdStarted(type);

            yield return new WaitForSecondsRealtime(playSeconds);

            _playing = false;
            _shownAds++;
            _adFlowController.AdEnded("appodeal-" + _shownAds, type, AdStatus.Completed, placement);
            if (callback != null)
                callback(true);

            StartCoroutine(Reload(type));
        }
    }
}
