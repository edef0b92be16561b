/*
 * Button component that, when clicked, asks GachaUIService to open the window it has recorded as
 * previous; the gacha window makes the same call after closing.
 */
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex.Gacha.Ui
{
    [RequireComponent(typeof(Button))]
    public class OpenPreviousGachaWindowButton : MonoBehaviour
    {
        [Inject]
        private readonly GachaUIService _gachaUiService;

        private void Awake()
        {
            GetComponent<Button>().onClick.AddListener(OnButtonClick);
        }

        private void OnButtonClick()
        {
            _gachaUiService.OpenPreviousWindow();
        }
    }
}
