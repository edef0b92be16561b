/*
 * Scene installer that binds IPirateChecker, as a single instance, to the PirateCheckerService
 * assigned in the inspector.
 */
using Zenject;
using UnityEngine;
using UnityEngine.Purchasing;
using Entitas.Unity;
using Zalvevex.Common;
using Zalvevex.PirateChecker;

namespace Zalvevex
{
    public class PirateCheckerInstaller : MonoInstaller
    {
        public PirateCheckerService pirateChecker;

        public override void InstallBindings()
        {
            Container
                .Bind<IPirateChecker>()
                .FromInstance(pirateChecker)
                .AsSingle();
        }
    }
}
