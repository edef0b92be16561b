/*
 * Maps gamepad buttons to the keyboard arrows and Unity's Jump and Cancel buttons. It uses Unity's
 * down-this-frame checks, so each press is reported once.
 */
using UnityEngine;

namespace Zalvevex
{
    public class StandaloneGamepadInputService : IGamepadInputService
    {

        private bool isButtonDown = false;
        private bool isButtonLeft = false;
        private bool isButtonRight = false;
        private bool isButtonUp = false;

        public bool CheckInput(GamepadButton button)
        {
            switch (button)
            {
                case GamepadButton.Up:
                    // No per-button fields are read, because GetKeyDown already fires only on the
                    // frame a key goes down.
                    return Input.GetKeyDown(KeyCode.UpArrow);
                case GamepadButton.Down:
                    return Input.GetKeyDown(KeyCode.DownArrow);
                case GamepadButton.Left:
                    return Input.GetKeyDown(KeyCode.LeftArrow);
                case GamepadButton.Right:
                    return Input.GetKeyDown(KeyCode.RightArrow);
                case GamepadButton.Accept:
                    return Input.GetButtonDown("Jump");
                case GamepadButton.Cancel:
                    return Input.GetButtonDown("Cancel");
                default:
                    return false;
            }
        }
    }
}
