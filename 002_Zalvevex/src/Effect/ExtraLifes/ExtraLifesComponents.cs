/*
 * Extra lives in the core context: a life count, plus holders for listeners to life changes and to
 * player damage. Both listener interfaces declare no members here.
 */
using Entitas;

namespace Zalvevex.Effect.ExtraLifes
{
    [Core]
    public class ExtraLifesChangeListenerComponent : IComponent
    {
        public IExtraLifesChangeListener instance;
    }

    [Core]
    public class ExtraLifesComponent : IComponent
    {
        public int amount;
    }

    [Core]
    public class PlayerDamagedListenerComponent : IComponent
    {
        public IPlayerDamagedListener instance;
    }

    public interface IExtraLifesChangeListener
    {
    }

    public interface IPlayerDamagedListener
    {
    }
}
