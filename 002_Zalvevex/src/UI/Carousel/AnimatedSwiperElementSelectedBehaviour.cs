/*
 * A carousel selection behaviour that animates on each selection. The target drops to endYValue
 * while fading out, UpdateCallback swaps the content while it is hidden, then it springs back to
 * its start height while fading in. One paused sequence is built in Awake and restarted on each
 * Refresh. DefaultSelected skips the animation and runs UpdateCallback at once.
 */
using Entitas;
using DG.Tweening;
using UnityEngine;

namespace Zalvevex.UI.Carousel
{
    public class AnimatedSwiperElementSelectedBehaviour<T> : SwiperElementSelectedBehaviour<T>
    {
        public float delay;
        public float endYValue;
        public RectTransform animatedTransform;
        public CanvasGroup canvas;
        protected float _startYValue;

        private Sequence _tween;

        protected override void Awake()
        {
            // The start height is read before base.Awake and before the sequence is built, since
            // the return tween moves the target back to this value.
            _startYValue = animatedTransform.anchoredPosition.y;
            base.Awake();
            SetupSequence();
        }

        private void SetupSequence()
        {
            _tween = DOTween.Sequence();
            // Timeline: from delay to delay + 0.35 s the target moves out and fades out; at delay
            // + 0.35 s the callback runs; by delay + 0.7 s it has moved back and faded in. With a
            // delay of 0.1, the content swaps at 0.45 s and the whole move ends at 0.8 s.
            _tween.Insert(delay, animatedTransform.DOAnchorPosY(endYValue, 0.35f).SetEase(Ease.InBack));
            _tween.Insert(delay, canvas.DOFade(0, 0.35f));

            _tween.InsertCallback(delay + 0.35f, () => { UpdateCallback(); });
            _tween.Insert(delay + 0.35f, 
                animatedTransform.DOAnchorPosY(_startYValue, 0.35f).SetEase(Ease.OutBack));
            _tween.Insert(delay + 0.35f, canvas.DOFade(1, 0.35f));


            // SetUpdate(true) makes the sequence run on unscaled time, so it still plays when
            // Time.timeScale is 0.
            _tween.SetUpdate(true);
            // With auto-kill off, the sequence survives its first run and can be restarted on each
            // selection, so it has to be killed in OnDestroy.
            _tween.SetAutoKill(false).Pause();
        }

        private void OnDestroy()
        {
            _tween.Kill();
        }

        protected override void Refresh(T selected)
        {
            base.Refresh(selected);
            // Restart(true) plays again from the start, including the delay, so a selection made
            // during a run cuts it off and begins again.
            _tween.Restart(true);
        }

        protected virtual void UpdateCallback()
        {
        }

        protected override void DefaultSelected()
        {
            UpdateCallback();
        }
    }
}
