/*
 * Describes one gamepad-focusable UI element and its hand-wired neighbours in four directions.
 * IsValid decides whether an element can take focus now, from its active state, its Button or
 * Toggle interactable flags, its own and an ancestor CanvasGroup's alpha, and its scale. Each
 * GetTarget method returns the first neighbour in its list that is null or valid. If none is, it
 * follows the first neighbour's list in the same direction, and a visited set stops loops.
 * SimulateClick invokes the Button, flips the Toggle, or sends a submit event, in that order of
 * preference.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Zalvevex
{
    public class GamepadFocusTargetBehaviour : MonoBehaviour
    {
        public bool isDefaultFocus;
        public bool clickableWhileInvisible;
        public GamepadFocusTargetBehaviour targetOnClick;
        public GamepadFocusTargetBehaviour targetOnDisable;

        [SerializeField]
        protected GamepadFocusTargetBehaviour[] targetsUp;

        [SerializeField]
        protected GamepadFocusTargetBehaviour[] targetsDown;

        [SerializeField]
        protected GamepadFocusTargetBehaviour[] targetsLeft;

        [SerializeField]
        protected GamepadFocusTargetBehaviour[] targetsRight;

        /// <summary>
        /// When set, Awake takes the Button and Toggle from this object instead of from this
        /// component's own object, and the submit fallback goes to this object.
        /// </summary>
        [SerializeField]
        protected GameObject customHoverTargetButton;

        public Transform scrollView; // parent scrollview

        public Vector2 hoverOversize = new Vector2(20, 10);

        /// <summary>
        /// Cached in Awake; before Awake runs, IsValid treats both as absent.
        /// </summary>
        private Button _button;
        private Toggle _toggle;


        public static bool IsValid(GamepadFocusTargetBehaviour target)
        {   
            // Searching from the parent skips the element's own CanvasGroup, which is read
            // separately; the target must have a parent transform.
            CanvasGroup canvasGroupParent = target.transform.parent.GetComponentInParent<CanvasGroup>();
            CanvasGroup canvasGroup = target.GetComponent<CanvasGroup>();
            // Because && binds tighter than ||, clickableWhileInvisible bypasses only the
            // own-alpha and scale test. An inactive object, a non-interactable control or an
            // ancestor group at alpha 0 still fails.
            return
            target.gameObject.activeInHierarchy &&
            (target._button == null || target._button.interactable) &&
            (target._toggle == null || target._toggle.interactable) &&
            ((canvasGroup == null || canvasGroup.alpha > 0) && target.transform.localScale.sqrMagnitude > 0 || target.clickableWhileInvisible) && // bootstrap, banner add, adding alpha = 0 didn't work
            (canvasGroupParent == null || canvasGroupParent.alpha > 0);
        }

        /// <summary>
        /// A null entry is returned as it is, so a null in the list ends the search before any
        /// later entry is tried.
        /// </summary>
        public GamepadFocusTargetBehaviour GetTargetUp(HashSet<GamepadFocusTargetBehaviour> visited = null)
        {
            for (int i = 0; i < targetsUp.Length; i++)
            {
                if (targetsUp[i] == null || IsValid(targetsUp[i]))
                {
                    return targetsUp[i];
                }
            }

            // An empty list yields null; without this check, targetsUp[0] below would be out of
            // range.
            if (targetsUp.Length == 0) return null;
            // Example: A lists only invalid B upward, and B lists only invalid A. A records itself
            // and asks B, B records itself and asks A, and A's second Add fails, so null comes
            // back.
            visited = visited ?? new HashSet<GamepadFocusTargetBehaviour>();
            if (!visited.Add(this)) return null;
            // No valid target: recurse from the first entry in the same direction; a target met
            // again ends a cycle of invalid targets with none.
            return targetsUp[0].GetTargetUp(visited);
        }

        /// <summary>
        /// Same search as GetTargetUp, over targetsDown.
        /// </summary>
        public GamepadFocusTargetBehaviour GetTargetDown(HashSet<GamepadFocusTargetBehaviour> visited = null)
        {
            for (int i = 0; i < targetsDown.Length; i++)
            {
                if (targetsDown[i] == null || IsValid(targetsDown[i]))
                {
                    return targetsDown[i];
                }
            }

            if (targetsDown.Length == 0) return null;
            visited = visited ?? new HashSet<GamepadFocusTargetBehaviour>();
            if (!visited.Add(this)) return null;
            return targetsDown[0].GetTargetDown(visited);
        }

        /// <summary>
        /// Same search as GetTargetUp, over targetsLeft.
        /// </summary>
        public GamepadFocusTargetBehaviour GetTargetLeft(HashSet<GamepadFocusTargetBehaviour> visited = null)
        {
            for (int i = 0; i < targetsLeft.Length; i++)
            {
                if (targetsLeft[i] == null || IsValid(targetsLeft[i]))
                {
                    return targetsLeft[i];
                }
            }

            if (targetsLeft.Length == 0) return null;
            visited = visited ?? new HashSet<GamepadFocusTargetBehaviour>();
            if (!visited.Add(this)) return null;
            return targetsLeft[0].GetTargetLeft(visited);
        }

        /// <summary>
        /// Same search as GetTargetUp, over targetsRight.
        /// </summary>
        public GamepadFocusTargetBehaviour GetTargetRight(HashSet<GamepadFocusTargetBehaviour> visited = null)
        {
            for (int i = 0; i < targetsRight.Length; i++)
            {
                if (targetsRight[i] == null || IsValid(targetsRight[i]))
                {
                    return targetsRight[i];
                }
            }

            if (targetsRight.Length == 0) return null;
            visited = visited ?? new HashSet<GamepadFocusTargetBehaviour>();
            if (!visited.Add(this)) return null;
            return targetsRight[0].GetTargetRight(visited);
        }

        void Awake()
        {
            _button = customHoverTargetButton != null ? customHoverTargetButton.GetComponent<Button>() : GetComponent<Button>();
            _toggle = customHoverTargetButton != null ? customHoverTargetButton.GetComponent<Toggle>() : GetComponent<Toggle>();
        }

        public void SimulateClick()
        {
            // An element that cannot take focus is not clicked either.
            if (!IsValid(this))
            {
                return;
            }

            // Only one action runs. The Button wins over the Toggle, and the submit event is sent
            // only when neither exists.
            if (_button != null)
            {
                _button.onClick.Invoke();
            }
            else if (_toggle != null)
            {
                // Changing isOn raises the Toggle's value-changed event, as a pointer click would.
                _toggle.isOn = !_toggle.isOn;
            }
            else
            {
                // The submit event goes to customHoverTargetButton when it is set and to this
                // object otherwise.
                PointerEventData pointerData = new PointerEventData(EventSystem.current);
                ExecuteEvents.Execute((customHoverTargetButton != null ? customHoverTargetButton : gameObject), pointerData, ExecuteEvents.submitHandler);
            }
        }
    }
}
