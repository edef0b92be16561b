/*
 * Replaces the sibling CanvasScaler's reference resolution with the injected display checker's
 * value when that checker's Check passes.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.GUI
{
    [RequireComponent(typeof(CanvasScaler))]
    public class DisplayCanvasScaler : MonoBehaviour
    {
        private IDisplayChecker _displayChecker;

        [Inject]
        protected void Inject(IDisplayChecker displayChecker)
        {
            _displayChecker = displayChecker;
        }

        public void Awake()
        {
            // The injected checker must already be set when Awake runs.
            if (_displayChecker.Check())
            {
                GetComponent<CanvasScaler>().referenceResolution = _displayChecker.refResolution;
            }
        }
    }
}
