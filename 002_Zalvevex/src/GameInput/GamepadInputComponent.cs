/*
 * Request component carrying the button of one detected gamepad press.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.GameInput
{
    [Requests]
    public class GamepadInputComponent : IComponent
    {
        public GamepadButton button;
    }
}
