using UnityEngine;
using Zenject;

namespace Zalvevex
{
    public class FirstBonfireTriggerBehaviour : TriggerBehaviour
    {
        [Inject]
        private readonly FirstRunService _service;

        protected override void OnTriggerEnter(Collider other)
        {
            // Acts only during the first run; later entries do nothing.
            if (_service.IsFirstRun)
            {
                _service.FirstBonfireUnlocked(gameObject);
            }
        }
    }
}
