/*
 * Per-round stats and round counters as components. Distance, time, currency and experience sit on
 * the meta round entity, alongside a Ui listener for distance, a Core pause flag, and unique
 * counters of rounds finished overall and in this session.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Round
{
    [Meta]
    public class CurrencyCollectedComponent : IComponent
    {
        public int value;
    }

    [Meta]
    public class DistanceComponent : IComponent
    {
        public float value;
    }

    [Ui]
    public class DistanceListenerComponent : IComponent
    {
        public IDistanceListener instance;
    }

    [Meta]
    public class ExpGainedComponent : IComponent
    {
        public int value;
        /// <summary>
        /// Kept apart from value; StartRoundSystem resets both to 0.
        /// </summary>
        public int bonusValue;
    }

    [Core]
    public class RoundPausedComponent : IComponent
    {
    }

    [Meta, Unique]
    public class RoundsFinishedComponent : IComponent
    {
        public int value;
    }

    [Meta, Unique]
    public class ThisSessionRounsFinishedComponent : IComponent
    {
        public int value;
    }

    [Meta]
    public class TimeComponent : IComponent
    {
        public float value;
    }
}
