/*
 * When a collider enters the trigger, and only during the first run, reports this object to
 * FirstRunService as the first unlocked bonfire.
 */
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    public class FirstBonfireTriggerBehaviour : TriggerBehaviour
    {
        [Inject]
        private readonly FirstRunService _firstRunService;

        protected override void OnTriggerEnter(Collider other)
        {
            if (_firstRunService.IsFirstRun)
            {
                _firstRunService.FirstBonfireUnlocked(gameObject);
            }
        }
    }
}
