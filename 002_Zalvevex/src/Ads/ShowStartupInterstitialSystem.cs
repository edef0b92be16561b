/*
 * On initialization, if the player has finished at least one round and a startup interstitial is
 * allowed, schedules one to be requested once booting is done.
 */
using Zenject;
using Entitas;
using Zalvevex.Common;

namespace Zalvevex.Ads
{
    public class ShowStartupInterstitialSystem : IInitializeSystem
    {
        [Inject]
        private readonly IAdFlowController _adFlowController;

        private Contexts _contexts;

        public ShowStartupInterstitialSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
			if (_contexts.meta.roundsFinished.value == 0 || !_adFlowController.ShouldDisplayStartupInterstitial())
            	return;

			// The request waits for BootDone, and TriggerInterstitial checks paying status,
			// readiness and the rewarded grace again at that point.
			BootStrapper.BootDone += () =>
			{
				_adFlowController.TriggerInterstitial("Startup");	
			};
        }
    }
}
