using System;
using UnityEngine;

namespace Zalvevex.Board
{
    /// <summary>
    /// Slow motion for a bonfire unlock: time slows to slowMotionScale, the bonfire's effect runs,
    /// and after slowMotionDuration real seconds the time scale is restored.
    /// </summary>
    public class BonfireCameraBehaviour : MonoBehaviour
    {
        public float slowMotionScale = 0.3f;
        public float slowMotionDuration = 1.5f;

        private Action _onEffect;
        private float _timeLeft;
        private float _previousTimeScale;

        public void Initialize(Action onEffect)
        {
            _onEffect = onEffect;
        }

        public void BonfireUnlocked()
        {
            if (_timeLeft <= 0)
            {
                _previousTimeScale = Time.timeScale;
                Time.timeScale = slowMotionScale;
            }

            _timeLeft = slowMotionDuration;
            _onEffect();
        }

        void Update()
        {
            if (_timeLeft <= 0)
            {
                return;
            }

            _timeLeft -= Time.unscaledDeltaTime;
            if (_timeLeft <= 0)
            {
                Time.timeScale = _previousTimeScale;
            }
        }

        void OnDisable()
        {
            if (_timeLeft > 0)
            {
                _timeLeft = 0;
                Time.timeScale = _previousTimeScale;
            }
        }
    }
}
