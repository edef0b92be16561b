/*
 * Keeps a GameObject active only while free coins availability equals setEnabled. For example,
 * with setEnabled false the object shows while coins are not yet free.
 */
using Zalvevex.Common.GUI;
using Zalvevex.Purchases;
using UnityEngine;
using Zenject;

namespace Zalvevex.Purchases
{
    public class SetEnabledOnFreeCoinsAvailableBehaviour : MonoBehaviour, IFreeCoinsAvailableListener
    {
        public bool setEnabled;
        [Inject] private readonly Contexts _contexts;
        private MetaEntity _listenerEntity;
        
        private void Awake()
        {
            // The listener entity lives until OnDestroy, so a deactivated object still hears
            // changes and can turn itself back on.
            _listenerEntity = _contexts.meta.CreateEntity();
            _listenerEntity.AddFreeCoinsAvailableListener(this);
            SetEnabled(_contexts.meta.isFreeCoinsAvailable);
        }

        private void OnDestroy()
        {
            _listenerEntity.Destroy();
        }

        private void SetEnabled(bool isAvailable)
        {
            gameObject.SetActive(isAvailable == setEnabled);
        }

        public void OnFreeCoinsAvailableChanged(bool isAvailable)
        {
            SetEnabled(isAvailable);
        }
    }
}
