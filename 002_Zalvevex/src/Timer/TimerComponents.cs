/*
 * Timer components: an empty Core marker, plus cycles-left and time-left counters shared by Core
 * and Tiles.
 */
using Entitas;

namespace Zalvevex.Timer
{
    [Core]
    public class BiomeSoundTimerComponent : IComponent
    {
    }

    [Core, Tiles]
    public class CyclesTimerComponent : IComponent
    {
        public int cyclesLeft;
    }

    [Core, Tiles]
    public class TimerComponent : IComponent
    {
        public float timeLeft;
    }
}
