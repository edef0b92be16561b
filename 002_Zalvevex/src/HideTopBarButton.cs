/*
 * Once injected, makes each click of the sibling Button hide the top bar through the injected
 * TopBarService.
 */
using Zalvevex.TopBar;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex
{
    [RequireComponent(typeof(Button))]
    public class HideTopBarButton : MonoBehaviour
    {
        [Inject] private readonly TopBarService _topBarService;

        [Inject]
        private void Init()
        {
            GetComponent<Button>().onClick.AddListener(_topBarService.HideTopBar);
        }
    
    }
}
