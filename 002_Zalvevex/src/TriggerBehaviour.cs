using UnityEngine;
using Zenject;

namespace Zalvevex
{
    /// <summary>
    /// Base of the objects that act when a collider enters their trigger.
    /// </summary>
    public abstract class TriggerBehaviour : MonoBehaviour
    {
        [Inject]
        protected Contexts _contexts;

        protected abstract void OnTriggerEnter(Collider other);
    }
}
