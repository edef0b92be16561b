/*
 * Base for the game-over notifications: it slides its content in from x=600 to 0 with one reusable
 * tween, plays a sound when the tween starts playing and calls OnAnimationFinished when it
 * completes. Subclasses override IsAvailable, Refresh, SetVisibility and OnAnimationFinished, and
 * read the window handed in through InjectGameOverWindow.
 */
using DG.Tweening;
using Zalvevex.GameOverWindow;
using Zalvevex.Sound;
using UnityEngine;
using Zenject;

namespace Zalvevex.GameOverNotifications.UI
{
    public class GameOverNotificationBehaviour : MonoBehaviour
    {
        public Transform content;
        public AudioClip showSound;
        public int priority;

        [Inject] private readonly SfxService _sfxService;
        [Inject] protected readonly Contexts _contexts;
        protected GameOverWindowBehaviour _gameOverWindow;
        private Tween _tween;

        protected virtual void Awake()
        {
            content.transform.localPosition = new Vector3(600, content.transform.localPosition.y, content.transform.localPosition.z);
            // AutoKill is off and the tween starts paused, so one tween stays alive and Animate
            // can restart it each time instead of building a new one.
            _tween = content.transform.DOLocalMoveX(0f, 0.4f)
                .SetEase(Ease.OutBack)
                .OnComplete(OnAnimationFinished)
                .OnPlay(PlaySound)
                .SetAutoKill(false)
                .Pause();
        }

        protected virtual void OnAnimationFinished()
        {
        }

        public virtual void Refresh()
        {
        }

        public virtual bool IsAvailable()
        {
            return true;
        }

        public void Animate(float delay)
        {
            // Resets the offset and replays the same slide with the given delay, e.g. 0.2 starts
            // the slide 0.2 seconds later.
            content.transform.localPosition = new Vector3(600, content.transform.localPosition.y, content.transform.localPosition.z);
            _tween.Restart(true, delay);
        }

        public void InjectGameOverWindow(GameOverWindowBehaviour gameOverWindow)
        {
            _gameOverWindow = gameOverWindow;
        }

        private void PlaySound()
        {
            _sfxService.PlayClip(showSound);
        }

        public virtual void SetVisibility(bool isVisible)
        {
            gameObject.SetActive(isVisible);
        }
    }
}
