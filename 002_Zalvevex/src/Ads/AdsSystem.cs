/*
 * Groups the ad systems into one feature so they receive injection together: rewarded-readiness
 * notification, startup interstitial scheduling and round-finished notification.
 */
using Entitas;
using Entitas.Unity;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Ads
{
    public class AdsSystem : InjectableFeature
    {
        public AdsSystem(Contexts contexts) 
        {
            Add(new NotifyRewardedAdReadySystem(contexts));
            Add(new ShowStartupInterstitialSystem(contexts));
            Add(new NotifyRoundFinishedSystem(contexts));
        }
    }
}
