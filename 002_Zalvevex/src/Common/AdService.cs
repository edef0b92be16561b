using System;
using Zenject;

namespace Zalvevex.Common
{
    public interface IAdService
    {
        bool IsAdReady(AdProvider.AdType adType);
        void ShowRewardedAd(string placement, Action<bool> callback);
    }

    /// <summary>
    /// The game's entry to ads: readiness and rewarded ads go through the ad flow controller.
    /// </summary>
    public class AdService : IAdService
    {
        [Inject] private readonly IAdFlowController _adFlowController;

        public bool IsAdReady(AdProvider.AdType adType)
        {
            return _adFlowController.IsAdReady(adType);
        }

        /// <summary>
        /// The callback gets true only for a rewarded ad watched to the end; a refused request
        /// reports false at once.
        /// </summary>
        public void ShowRewardedAd(string placement, Action<bool> callback)
        {
            if (!_adFlowController.RequestRewardedAd(placement, callback) && callback != null)
            {
                callback(false);
            }
        }
    }
}
