/*
 * When any collider enters the trigger, creates a meta-context entity flagged as a visited
 * bonfire.
 */
using Zalvevex.Common;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    public class BonfireTriggerBehaviour : TriggerBehaviour
    {
        [Inject]
        private readonly ComponentCache _componentCache;

        protected override void OnTriggerEnter(Collider other)
        {
            var e = _contexts.meta.CreateEntity();
            e.isBonfireVisited = true;
        }
    }
}
