/*
 * Core component holding an object to be told of each gamepad button request.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex
{
    [Core]
    public class GamepadInputListenerComponent : IComponent
    {
        public IGamepadInputListener instance;
    }
}
