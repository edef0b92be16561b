/*
 * Meta component that holds an object to notify when rewarded-ad readiness changes.
 */
using Entitas;

namespace Zalvevex.Ads
{
    [Meta]
    public class RewardedAdReadyListenerComponent : IComponent
    {
        public IRewardedAdReadyListener listener;
    }
}
