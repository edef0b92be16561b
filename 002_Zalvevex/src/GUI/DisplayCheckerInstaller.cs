/*
 * Zenject asset installer that binds IDisplayChecker to one shared iPhoneXChecker instance.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex.GUI
{
    [CreateAssetMenu(menuName = "Config/Display Checker Installer")]
    public class DisplayCheckerInstaller : ScriptableObjectInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<IDisplayChecker>().To<iPhoneXChecker>().AsSingle();
        }
    }
}
