/*
 * Makes a UI button move the meta context's revive state from WaitingForInput to Consumed. Clicks
 * are ignored when there is no revive state or it holds any other value.
 */
using Zalvevex;
using Zalvevex.Revive;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex
{
    public class ConsumeReviveButton : MonoBehaviour
    {
        [Inject] private readonly Contexts _contexts;

        private void Awake()
        {
            GetComponent<Button>().onClick.AddListener(ButtonClicked);
        }

        private void ButtonClicked()
        {
            if (_contexts.meta.hasReviveState && _contexts.meta.reviveState.current == ReviveState.WaitingForInput)
            {
                _contexts.meta.ReplaceReviveState(ReviveState.Consumed);
            }
        }
    }
}
