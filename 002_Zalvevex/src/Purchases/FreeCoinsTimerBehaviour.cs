/*
 * Shows on a Counter the countdown to the stored free coins date. Start registers a listener
 * entity and sets the counter, and every flip of free coins availability sets the counter again
 * from the current date.
 */
using Zalvevex.Common.GUI;
using UnityEngine;
using Zenject;

namespace Zalvevex.Purchases
{
    [RequireComponent(typeof(Counter))]
    public class FreeCoinsTimerBehaviour : MonoBehaviour, IFreeCoinsAvailableListener
    {
        private Counter _counter;
        [Inject] private readonly Contexts _contexts;
        
        private void Start()
        {
            _counter = GetComponent<Counter>();
            _contexts.meta.CreateEntity().AddFreeCoinsAvailableListener(this);
            Refresh();
        }

        private void Refresh()
        {
            _counter.Set(_contexts.meta.freeCoinsAvailableDate.value, true);
        }

        public void OnFreeCoinsAvailableChanged(bool isAvailable)
        {
            Refresh();
        }
    }
}
