/*
 * Invincibility in the core context: an active flag, a view holder and a counter of kills left.
 */
using Entitas;

namespace Zalvevex.Effect.Invincibility
{
    [Core]
    public class InvincibilityActiveComponent : IComponent
    {
    }

    [Core]
    public class InvincibilityViewComponent : IComponent
    {
        public IInvincibilityView instance;
    }

    [Core]
    public class KillsLeftComponent : IComponent
    {
        public int value;
    }

    public interface IInvincibilityView
    {
    }
}
