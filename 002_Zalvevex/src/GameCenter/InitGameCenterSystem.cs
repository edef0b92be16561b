/*
 * On system initialization, calls Initialize and then Authenticate on the injected
 * GameCenterManager. A successful sign-in leads the manager to run its sync methods.
 */
using Entitas;
using Zenject;

namespace Zalvevex.GameCenter
{
    public class InitGameCenterSystem : IInitializeSystem, ISystem
    {
        [Inject] private readonly GameCenterManager _gameCenterManager;

        public InitGameCenterSystem(Contexts contexts)
        {
        }

        public void Initialize()
        {
            _gameCenterManager.Initialize();
            _gameCenterManager.Authenticate();
        }
    }
}
