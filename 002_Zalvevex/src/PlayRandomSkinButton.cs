/*
 * A button that, when clicked, switches the game state to Gameplay through GameStateService. The
 * click handler is attached in Awake; the injected skin config is not read anywhere in this class.
 */
using Zalvevex.Inventory.Skins;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Zalvevex
{
    
    [RequireComponent(typeof(Button))]
    public class PlayRandomSkinButton : MonoBehaviour
    {
        
        [Inject] private readonly GameStateService _gameStateService;
        [Inject] private readonly SkinConfig _skinConfig;

        private void Awake()
        {
            var button = GetComponent<Button>();
            button.onClick.AddListener(Click);
        }

        public void Click()
        {
            _gameStateService.SetState(GameState.Gameplay);
        }
    }
}
