/*
 * Declares the gamepad buttons and the contracts for gamepad input, window open and close notices,
 * display checks and TV detection.
 */
using UnityEngine;

namespace Zalvevex
{
    public enum GamepadButton
    {
        Up,
        Down,
        Left,
        Right,
        Accept,
        Cancel
    }

    public interface IGamepadInputListener
    {
        void OnGamepadInput(GamepadButton button);
    }

    public interface IGamepadInputService
    {
        bool CheckInput(GamepadButton button);
    }

    public interface IWindowOpenedListener
    {
        /// <summary>
        /// The same callback also reports closing, with isOpened false.
        /// </summary>
        void OnWindowOpened(Common.GUI.Window window, bool isOpened);
    }

    public interface IDisplayChecker
    {
        Vector2 sizeDelta { get; }
        Vector2 refResolution { get; }
        Vector3 posModifier { get; }
        bool Check();
    }

    public interface ITVDetector
    {
        void CheckIsTV();
    }
}
