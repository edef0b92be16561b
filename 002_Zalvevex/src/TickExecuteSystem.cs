/*
 * Base for systems that run less often than every frame: Tick fires on every period-th Execute.
 * With a period of 3, calls 1 and 2 are skipped and call 3 ticks.
 */
using Entitas;
using Zalvevex.Common;

namespace Zalvevex
{
    public abstract class TickExecuteSystem : IExecuteSystem
    {
        private readonly int _period;

        private int _currentTick;

        protected TickExecuteSystem(int period)
        {
            _period = period;
        }

        public void Execute()
        {
            _currentTick++;
            // The remainder keeps the counter within 0 to period−1; a period of 1 ticks on every
            // call, and the period must not be zero.
            _currentTick %= _period;

            if (_currentTick != 0)
                return;

            Tick();
        }

        protected abstract void Tick();
    }
}
