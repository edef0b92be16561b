/*
 * Moves a pulsing highlight between gamepad focus targets on TV devices. Button presses reach
 * OnGamepadInput, which picks a neighbouring or follow-up target. FocusOn then reparents the
 * highlight under that target, tweens or snaps its size and position, and scrolls the target's
 * scroll view if it has one. OnWindowOpened keeps a stack of earlier windows, so that focus can
 * return to the latest active one when a window closes.
 */
using System.Collections.Generic;
using DG.Tweening;
using Zalvevex.Common.GUI;
using UnityEngine;
using Zenject;
using Zalvevex.Common;
using UnityEngine.UI;

namespace Zalvevex
{
    public class GamepadHoverBehaviour : MonoBehaviour, IGamepadInputListener, IWindowOpenedListener, IApplicationClosedListener
    {
        [Inject] private readonly Contexts _contexts;

        /// <summary>
        /// Current focus target: the nearest parent target after Start, then whatever target
        /// FocusOn last accepted.
        /// </summary>
        private GamepadFocusTargetBehaviour _targetGamepadFocusTargetBehaviour;
        private Window _currentWindow;
        private RectTransform _rectTransform;
        private Tweener _sizeTween;
        private Tweener _posTween;
        /// <summary>
        /// Set after each input from whether the target is still valid; it decides whether focus
        /// changes caused by windows tween or snap.
        /// </summary>
        private bool _isHoverVisible;

        /// <summary>
        /// Windows that were current before the present one, most recent on top.
        /// </summary>
        private readonly Stack<Window> _lastFocusedElements = new Stack<Window>();

        private void Start()
        {
            // Non-TV devices and Chromebooks get no highlight and register no listeners.
            if (!_contexts.core.isTvDevice || _contexts.core.isChromebook)
            {
                gameObject.SetActive(false);
                return;
            }

            var coreEntity = _contexts.core.CreateEntity();
            coreEntity.AddGamepadInputListener(this);
            coreEntity.AddWindowOpenedListener(this);
            _contexts.meta.CreateEntity().AddApplicationClosedListener(this);

            _rectTransform = GetComponent<RectTransform>();
            _targetGamepadFocusTargetBehaviour = GetComponentInParent<GamepadFocusTargetBehaviour>();

            GetComponent<Image>().DOFade(0.75f, 0.75f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
            // Both tweens are built once with zero end values, kept alive and paused, and run on
            // unscaled time so they still play when timeScale is 0. FocusOn retargets and restarts
            // them.
            _sizeTween = _rectTransform.DOSizeDelta(Vector2.zero, 0.25f).SetAutoKill(false).SetUpdate(true).Pause();
            _posTween = _rectTransform.DOAnchorPos3D(Vector3.zero, 0.25f).SetAutoKill(false).SetUpdate(true).Pause();
        }

        public void OnGamepadInput(GamepadButton button)
        {
            switch (button)
            {
                case GamepadButton.Up:
                    FocusOn(_targetGamepadFocusTargetBehaviour.GetTargetUp());
                    break;
                case GamepadButton.Down:
                    FocusOn(_targetGamepadFocusTargetBehaviour.GetTargetDown());
                    break;
                case GamepadButton.Left:
                    FocusOn(_targetGamepadFocusTargetBehaviour.GetTargetLeft());
                    break;
                case GamepadButton.Right:
                    FocusOn(_targetGamepadFocusTargetBehaviour.GetTargetRight());
                    break;
                case GamepadButton.Accept:
                    // Read before SimulateClick because the click can leave the current target
                    // invalid, which the IsValid check below tests for.
                    var targetOnDisable = _targetGamepadFocusTargetBehaviour.targetOnDisable;
                    var targetOnClick = _targetGamepadFocusTargetBehaviour.targetOnClick;

                    _targetGamepadFocusTargetBehaviour.SimulateClick();

                    // Priority is targetOnClick and then targetOnDisable.
                    if (targetOnClick != null)
                    {
                        FocusOn(targetOnClick);
                    }
                    else if (!GamepadFocusTargetBehaviour.IsValid(_targetGamepadFocusTargetBehaviour))
                    {
                        FocusOn(targetOnDisable);
                    }

                    break;
                case GamepadButton.Cancel:
                    break;
            }

            // A click that invalidated the target, with no targetOnDisable to fall back on, leaves
            // this false.
            _isHoverVisible = GamepadFocusTargetBehaviour.IsValid(_targetGamepadFocusTargetBehaviour);
        }

        private void FocusOn(GamepadFocusTargetBehaviour target, bool withTween = true)
        {
            // A null target, for example when a window has no default focus, leaves focus
            // unchanged.
            if (target == null)
            {
                return;
            }
            _targetGamepadFocusTargetBehaviour = target;
            transform.SetParent(_targetGamepadFocusTargetBehaviour.transform);
            // SetParent keeps the world transform, so local scale is reset to one under the new
            // parent.
            transform.localScale = Vector3.one;

            if (withTween)
            {
                // Passing true as snapStartValue starts each tween from the current size and
                // position, so the highlight slides to the new target's hoverOversize and centre.
                _sizeTween.ChangeEndValue(_targetGamepadFocusTargetBehaviour.hoverOversize, true).Restart();
                _posTween.ChangeEndValue(Vector3.zero, true).Restart();
            }
            else
            {
                _rectTransform.sizeDelta = _targetGamepadFocusTargetBehaviour.hoverOversize;
                _rectTransform.anchoredPosition3D = Vector3.zero;
            }

            if (_targetGamepadFocusTargetBehaviour.scrollView != null)
            {
                var menuHeight = GetComponentInParent<Window>().GetComponent<RectTransform>().rect.height;
                var contentHeight = _targetGamepadFocusTargetBehaviour.scrollView.GetComponent<RectTransform>().rect.height;
                var scrollViewHeight = _targetGamepadFocusTargetBehaviour.scrollView.parent.GetComponent<RectTransform>().rect.height;
                var focusY = _targetGamepadFocusTargetBehaviour.scrollView.GetComponent<RectTransform>()
                    .InverseTransformPoint(_targetGamepadFocusTargetBehaviour.GetComponent<RectTransform>().position).y;
                // The scroll offset is -menuHeight/2 - focusY, clamped between 0 and contentHeight
                // - scrollViewHeight. For example, menuHeight 1000, focusY -800, content 2000 and
                // view 800 give -500 + 800 = 300, inside 0..1200.
                var newY = Mathf.Clamp(-menuHeight / 2 - focusY, 0, contentHeight - scrollViewHeight);

                _targetGamepadFocusTargetBehaviour.scrollView.GetComponent<RectTransform>().DOAnchorPosY(newY, 0.25f);
            }
        }

        public void OnWindowOpened(Window window, bool isOpened)
        {
            if (isOpened)
            {
                if (_currentWindow != null)
                {
                    _lastFocusedElements.Push(_currentWindow);
                }

                _currentWindow = window;
                // Focus stays put if the current target is already among the window's active
                // targets.
                if (!HasFocusedElement(window))
                {
                    FocusOn(GetDefaultFocusTarget(window), _isHoverVisible);
                }
            }
            else if (_lastFocusedElements.Count > 0 && window == _currentWindow)
            {
                // Pops until an active window turns up. If the stack runs out first, the last
                // popped window stays current even though it is inactive.
                do
                {
                    if (_lastFocusedElements.Count < 1)
                    {
                        break;
                    }
                    _currentWindow = _lastFocusedElements.Pop();
                }
                while (!_currentWindow.IsActive);

                FocusOn(GetDefaultFocusTarget(_currentWindow), _isHoverVisible);
            }
        }

        public GamepadFocusTargetBehaviour GetDefaultFocusTarget(Window window)
        {
            if (window == null)
            {
                return null;
            }

            // Searches inactive children too and returns the first target flagged isDefaultFocus,
            // or null when there is none.
            var targets = window.GetComponentsInChildren<GamepadFocusTargetBehaviour>(true);

            foreach (var target in targets)
            {
                if (target.isDefaultFocus)
                {
                    return target;
                }
            }

            return null;
        }

        private bool HasFocusedElement(Window window)
        {
            var targets = window.GetComponentsInChildren<GamepadFocusTargetBehaviour>();
            foreach (var target in targets)
            {
                if (target == _targetGamepadFocusTargetBehaviour)
                {
                    return true;
                }
            }

            return false;
        }

        public void OnApplicationClosed()
        {
            gameObject.SetActive(false);
        }
    }
}
