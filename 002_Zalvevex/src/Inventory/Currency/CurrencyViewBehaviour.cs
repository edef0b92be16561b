/*
 * Keeps a TextMeshPro label showing the coin balance from the meta currency. Awake adds this
 * behaviour as a CurrencyView component on a new core entity, and OnDestroy destroys that entity.
 * Until the meta context has a currency entity, UpdateView ignores changes; Update then shows the
 * whole balance once. After that, a positive change that comes with a request spawns a coin that
 * Update moves to the label over flyDuration seconds, and the coin's value is added when it lands.
 * Other changes are shown at once. _shownValue is the running total that every path adds to.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using Zenject;

namespace Zalvevex.Inventory.Currency
{
    /// <summary>
    /// Shows the coin balance. A gain that comes with an AnimateRequest first flies a coin from the
    /// request's start position to this label, and is added to the label when the coin lands.
    /// </summary>
    [RequireComponent(typeof(TextMeshProUGUI))]
    public class CurrencyViewBehaviour : MonoBehaviour, ICurrencyView
    {
        /// <summary>
        /// One coin in the air: where it started, its progress from 0 to 1, and the amount it adds
        /// on landing.
        /// </summary>
        private class Flight
        {
            public Transform coin;
            public Vector3 start;
            public float progress;
            public int value;
        }

        public GameObject coinPrefab;
        public float flyDuration = 0.6f;

        [Inject] private readonly Contexts _contexts;
        private readonly List<Flight> _flights = new List<Flight>();
        private TextMeshProUGUI _label;
        private CoreEntity _entity;
        private bool _hasValue;
        private int _shownValue;

        private void Awake()
        {
            _label = GetComponent<TextMeshProUGUI>();
            _entity = _contexts.core.CreateEntity();
            _entity.AddCurrencyView(this);
        }

        public void UpdateView(int fromValue, int toValue, AnimateCurrencyGainedService.AnimateRequest request)
        {
            if (!_hasValue)
            {
                // The balance read later already holds this change.
                return;
            }

            // Example: a change from 100 to 130 gives 30. A change from 130 to 100 gives -30,
            // which is shown at once and never flown.
            int change = toValue - fromValue;
            if (request == null || coinPrefab == null || change <= 0)
            {
                Show(_shownValue + change);
                return;
            }

            var coin = Instantiate(coinPrefab, transform.parent);
            coin.transform.position = request.startPosition;
            _flights.Add(new Flight { coin = coin.transform, start = request.startPosition, value = change });
        }

        private void Update()
        {
            if (!_hasValue && _contexts.meta.currencyEntity != null)
            {
                _hasValue = true;
                Show(_contexts.meta.currency.value);
            }

            // Walking backwards lets RemoveAt drop a landed coin without skipping the next flight.
            for (int i = _flights.Count - 1; i >= 0; i--)
            {
                var flight = _flights[i];
                // Unscaled time keeps coins moving even when timeScale is 0. With flyDuration 0.6
                // at 60 fps, each frame adds about 0.028.
                flight.progress += Time.unscaledDeltaTime / flyDuration;
                flight.coin.position = Vector3.Lerp(flight.start, transform.position, flight.progress);
                if (flight.progress >= 1f)
                {
                    Destroy(flight.coin.gameObject);
                    _flights.RemoveAt(i);
                    Show(_shownValue + flight.value);
                }
            }
        }

        private void Show(int value)
        {
            _shownValue = value;
            _label.text = value.ToString();
        }

        private void OnDestroy()
        {
            if (_entity != null)
            {
                _entity.Destroy();
            }
        }
    }
}
