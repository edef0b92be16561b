/*
 * Once Zenject injection runs, makes each click of the sibling Button close the assigned Window.
 * If no window is assigned, it throws with the object's scene path.
 */
using System;
using Zalvevex.Common;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex
{
    [RequireComponent(typeof(Button))]
    public class CloseWindowButton : MonoBehaviour
    {
        public Common.GUI.Window _window;

        [Inject]
        private void Init()
        {
            if (_window == null)
            {
                throw new Exception("CloseWindowButton - Missing Window Reference!" + transform.GetScenePath());
            }

            GetComponent<Button>().onClick.AddListener(_window.Close);
        }
    }
}
