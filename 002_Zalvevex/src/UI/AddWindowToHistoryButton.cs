/*
 * On each click of the sibling Button, adds the inspector-assigned Window to the injected
 * WindowsHistoryService. The listener is registered in Awake, and the service is read only at
 * click time.
 */
using Zalvevex.Common.GUI;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.UI
{
    [RequireComponent(typeof(Button))]
    public class AddWindowToHistoryButton : MonoBehaviour
    {
        public Window _window;

        [Inject] private readonly WindowsHistoryService _windowsHistory;

        private void Awake()
        {
            GetComponent<Button>().onClick.AddListener(OnButtonClick);
        }

        private void OnButtonClick()
        {
            _windowsHistory.AddWindow(_window);
        }
    }
}
