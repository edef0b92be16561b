/*
 * Each frame, polls the injected gamepad input service and turns presses into request entities. It
 * does this only on TV devices that are not flagged isChromebook.
 */
using Entitas;
using Zenject;

namespace Zalvevex
{
    public class GamepadInputSystem : IExecuteSystem
    {
        [Inject]
        private readonly IGamepadInputService _gamepadInputService;
        private Contexts _contexts;

        private GamepadButton[] _buttonList;

        public GamepadInputSystem(Contexts contexts)
        {
            _contexts = contexts;
            // Built once. Enum.GetValues orders the buttons by underlying value, and that is the
            // polling order.
            _buttonList = (GamepadButton[])System.Enum.GetValues(typeof(GamepadButton));
        }

        public void Execute()
        {
            if (!_contexts.core.isTvDevice) return;
            if (_contexts.core.isChromebook) return;
            // During running gameplay, only Accept is polled, and it becomes a tap request. In any
            // other state, or while timeScale is 0, every button becomes a gamepad input request.
            if (_contexts.meta.gameState.current == GameState.Gameplay && UnityEngine.Time.timeScale > 0f)
            {
                if (_gamepadInputService.CheckInput(GamepadButton.Accept))
                {
                    _contexts.requests.CreateEntity().isTapInput = true;
                }
            }
            else
            {
                foreach (var button in _buttonList)
                {
                    if (_gamepadInputService.CheckInput(button))
                    {
                        _contexts.requests.CreateEntity().AddGamepadInput(button);
                    }
                }
            }
        }


    }
}
