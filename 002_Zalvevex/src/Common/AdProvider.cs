/*
 * Abstract ad provider component: readiness checks and show requests, each returning a bool, for
 * interstitial and rewarded ads, plus an event for subclasses to raise when a rewarded video
 * loads.
 */
using System;
using UnityEngine;

namespace Zalvevex.Common
{
    public abstract class AdProvider : MonoBehaviour
    {
        public enum AdType
        {
            Interstitial, Rewarded, Skipable
        }

        public enum AdStatus
        {
            Completed
        }

        public BetterEvent OnRewardedVideoLoaded;

        public abstract bool IsInterstitialReady();

        public abstract bool IsRewardedReady();

        public abstract bool ProvideInterstitial(string placement, Action<bool> callback);

        public abstract bool ProvideRewarded(string placement, Action<bool> callback);
    }
}
