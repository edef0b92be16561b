/*
 * Zenject asset installer that binds ITVDetector to one shared AndroidTVDetector instance.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Installers/TVDetector Installer")]
    public class TVDetectorInstaller : ScriptableObjectInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<ITVDetector>().To<AndroidTVDetector>().AsSingle();
        }
    }
}
