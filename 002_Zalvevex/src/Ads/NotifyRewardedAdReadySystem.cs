/*
 * Tells every RewardedAdReadyListener whether a rewarded ad is ready whenever a Rewarded AdReady
 * marker appears or is retired. It takes the answer from IAdService at that moment instead of
 * relying on the marker itself.
 */
using Zenject;
using Zalvevex.Common;
using Entitas;
using System.Collections.Generic;

namespace Zalvevex.Ads
{
    public class NotifyRewardedAdReadySystem : ReactiveSystem<MetaEntity>
    {
        private IGroup<MetaEntity> _listeners;

        [Inject] public IAdService _adService;
        
        public NotifyRewardedAdReadySystem(Contexts contexts) : base(contexts.meta)
        {
            _listeners = contexts.meta.GetGroup(MetaMatcher.RewardedAdReadyListener);
        }

        protected override ICollector<MetaEntity> GetTrigger(IContext<MetaEntity> context)
        {
            // The second group catches a marker being flagged Destroy, for example by AdStarted,
            // so listeners are told again when readiness goes away.
            return new Collector<MetaEntity>(new IGroup<MetaEntity>[] {
                context.GetGroup(MetaMatcher.AdReady),
                context.GetGroup(MetaMatcher.AllOf(MetaMatcher.AdReady, MetaMatcher.Destroy))
            }, new GroupEvent[] {
                GroupEvent.Added, GroupEvent.Added
            });
        }

        protected override bool Filter(MetaEntity entity)
        {
            return entity.hasAdReady && entity.adReady.adType == AdProvider.AdType.Rewarded;
        }

        protected override void Execute(List<MetaEntity> entities)
        {
            // Listeners are notified once per execution, however many markers were collected.
            foreach (var entity in _listeners) {
                entity.rewardedAdReadyListener.listener.OnRewardedAdReady(_adService.IsAdReady(AdProvider.AdType.Rewarded));
            }
        }
    }
}
