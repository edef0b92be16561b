using UnityEngine;
using Zenject;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Config/Input Installer")]
    public class InputInstaller : ScriptableObjectInstaller
    {
        public override void InstallBindings()
        {
            // Single shared instance for every injection.
            Container.Bind<IGamepadInputService>().To<AndroidGamepadInputService>().AsSingle();
        }
    }
}
