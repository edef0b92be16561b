/*
 * Asset-based Zenject installer for advertising. It binds AdProvider to an AppodealProvider found
 * in the scene hierarchy, including inactive objects, binds the ad service and flow controller as
 * singletons, and registers this asset's AdConfig.
 */
using UnityEngine;
using Zenject;
using Entitas;
using Zalvevex.Common;

namespace Zalvevex.Ads
{
    [CreateAssetMenu(menuName = "Config/Ads Installer")]
    public class AdsInstaller : ScriptableObjectInstaller
    {
        public AdConfig adConfig;

        public override void InstallBindings()
        {
            Container.Bind<AdProvider>().To<AppodealProvider>().FromComponentInHierarchy(true).AsSingle();
            Container.Bind<IAdService>().To<AdService>().AsSingle();
            Container.Bind<IAdFlowController>().To<AdFlowController>().AsSingle();

            Container.BindInstance(adConfig);
        }
    }
}
