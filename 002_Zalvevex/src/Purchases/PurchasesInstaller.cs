/*
 * Zenject installer asset. It binds PurchasesService as one shared instance, binds the config and
 * its sub-configs, queues currency assets for injection, and binds InAppPopupService as transient,
 * so each request gets a new instance.
 */
using UnityEngine;
using Zenject;


namespace Zalvevex.Purchases
{
    [CreateAssetMenu(menuName = "Purchases/Purchases Installer")]
    public class PurchasesInstaller : ScriptableObjectInstaller
    {
        public PurchasesConfig purchasesConfig;

        public override void InstallBindings()
        {
            Container.Bind<PurchasesService>().AsSingle();
            Container.BindInstance(purchasesConfig);
            purchasesConfig.BindConfigs(Container);
            foreach (var currency in purchasesConfig.currencies)
            {
                Container.QueueForInject(currency);
            }
            
            Container.Bind<InAppPopupService>().AsTransient();
        }
    }
}
