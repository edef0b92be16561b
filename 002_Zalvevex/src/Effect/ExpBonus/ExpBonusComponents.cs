/*
 * Experience bonus: a core value, plus a request carrying a new value.
 */
using Entitas;

namespace Zalvevex.Effect.ExpBonus
{
    [Core]
    public class ExpBonusComponent : IComponent
    {
        public float value;
    }

    [Requests]
    public class ExpBonusRequestComponent : IComponent
    {
        public float value;
    }
}
