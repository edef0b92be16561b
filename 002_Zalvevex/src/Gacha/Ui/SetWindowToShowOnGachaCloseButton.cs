/*
 * Button component that, on click, records its assigned window in GachaUIService as the previous
 * window. A later OpenPreviousWindow call from the gacha screens then returns to it, so this click
 * must come first.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using Window = Zalvevex.Common.GUI.Window;

namespace Zalvevex.Gacha.Ui
{
    [RequireComponent(typeof(Button))]
    public class SetWindowToShowOnGachaCloseButton : MonoBehaviour
    {
        public global::Zalvevex.Common.GUI.Window window;

        [Inject]
        private readonly GachaUIService _gachUiService;

        private void Awake()
        {
            GetComponent<Button>().onClick.AddListener(OnButtonClick);
        }

        private void OnButtonClick()
        {
            _gachUiService.SetPreviousWindow(window);
        }
    }
}
