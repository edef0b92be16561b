/*
 * Registers ActorService with the Zenject container as one shared instance.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex.Actor
{
    public class ActorInstaller : Installer<ActorInstaller>
    {
        public override void InstallBindings()
        {
            Container.Bind<ActorService>().AsSingle();
        }
    }
}
