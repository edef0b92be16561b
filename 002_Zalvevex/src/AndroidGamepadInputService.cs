/*
 * Turns Unity's Vertical and Horizontal axes into one-shot direction presses, and reads joystick
 * button 0 for Accept. Each direction keeps its last pressed state, so CheckInput returns true
 * only on the call where that axis first leans that way.
 */
using UnityEngine;

namespace Zalvevex
{
    public class AndroidGamepadInputService : IGamepadInputService
    {
        private bool downPressed = false;
        private bool leftPressed = false;
        private bool rightPressed = false;

        private bool upPressed = false;

        public bool CheckInput(GamepadButton button)
        {
            switch (button)
            {
                case GamepadButton.Up:
                {
                    bool newButton = Input.GetAxis("Vertical") > 0;
                    // Example: Vertical reads 0, 0.6, 0.9, 0 over four calls, and Up returns
                    // false, true, false, false. The release returns false because upPressed has
                    // just become false.
                    if (newButton != upPressed)
                    {
                        upPressed = newButton;
                        return upPressed;
                    }

                    return false;
                }
                case GamepadButton.Down:
                {
                    bool newButton = Input.GetAxis("Vertical") < 0;
                    if (newButton != downPressed)
                    {
                        downPressed = newButton;
                        return downPressed;
                    }

                    return false;
                }
                case GamepadButton.Left:
                {
                    bool newButton = Input.GetAxis("Horizontal") < 0;
                    if (newButton != leftPressed)
                    {
                        leftPressed = newButton;
                        return leftPressed;
                    }

                    return false;
                }
                case GamepadButton.Right:
                {
                    bool newButton = Input.GetAxis("Horizontal") > 0;
                    if (newButton != rightPressed)
                    {
                        rightPressed = newButton;
                        return rightPressed;
                    }

                    return false;
                }
                case GamepadButton.Accept:
                    // GetKeyDown already fires once per press, so Accept needs no stored state.
                    return Input.GetKeyDown(KeyCode.JoystickButton0);
                case GamepadButton.Cancel:
                    return false;
                default:
                    return false;
            }
        }
    }
}
