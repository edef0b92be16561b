/*
 * Gives a Button press feedback. Pressing shrinks the target RectTransform to `scale` over 0.15 s,
 * and releasing plays the same tween backwards to the original size. Both presses and releases
 * also raise C# events. One paused, non-auto-killed tween is built in Awake and reused for every
 * press, which is why OnDestroy kills it. Presses and releases on a non-interactable button are
 * ignored completely, including the events.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Zalvevex.GUI
{
    [RequireComponent(typeof(Button))]
    public class ButtonTween : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        [SerializeField][Tooltip("if null - then the transform of attached gameobject will be used")]
        protected RectTransform _target;

        public float scale = 0.9f;
        
        /// <summary>
        /// Starting each event with an empty handler means invoking it with no subscribers never
        /// hits a null delegate.
        /// </summary>
        public event Action onPointerDown = () => { };
        public event Action onPointerUp = () => { };
        
        private Button _button;
        private RectTransform _transform;

        private Tween _tweenDown;
        
        private void Awake()
        {
            _button = GetComponent<Button>();
            
            _transform = _target != null ? _target : GetComponent<RectTransform>();

            _tweenDown = _transform.DOScale(scale, .15f).SetAutoKill(false).SetUpdate(true).Pause();
        }

        private void OnDestroy()
        {
            _tweenDown.Kill();
        }
        
        public void OnPointerDown(PointerEventData eventData)
        {
            if (!_button.interactable) return;
            
            _tweenDown.Restart();
            
            onPointerDown();
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (!_button.interactable) return;
            
            _tweenDown.PlayBackwards();
            
            onPointerUp();
        }
    }
}
