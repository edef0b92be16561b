/*
 * Velocity changes: requests carrying a level-modifier amount or a velocity value, and a core
 * holder for the velocity modifier view.
 */
using Entitas;

namespace Zalvevex.Effect.VelocityModifier
{
    [Requests]
    public class LevelModifierRequestComponent : IComponent
    {
        public int amount;
    }

    [Requests]
    public class VelocityModifierRequestComponent : IComponent
    {
        public float value;
    }

    [Core]
    public class VelocityModifierViewComponent : IComponent
    {
        public IVelocityModifierView instance;
    }

    public interface IVelocityModifierView
    {
    }
}
