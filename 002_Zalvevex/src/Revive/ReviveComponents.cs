/*
 * Component declarations for reviving. The attribute on each component picks its context (Core,
 * Meta or Ui), and Unique marks singletons. Together they hold the revive state and its listener,
 * the pending revive requests by ad, by currency or for free, the revive counters and used-revive
 * markers, the price and the countdown, and the board rebuild flag with its listener.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Revive
{
    [Core]
    public class DelayedReviveStateChangeComponent : IComponent
    {
        public ReviveState targetState;
    }

    [Meta]
    public class HasFreeReviveComponent : IComponent
    {
        public bool value;
    }

    /// <summary>
    /// A component with no fields works as a flag: its presence on an entity is the whole value.
    /// </summary>
    [Core]
    public class RebuildBoardComponent : IComponent
    {
    }

    [Core]
    public class RebuildBoardListenerComponent : IComponent
    {
        public IRebuildBoardListener listener;
    }

    [Meta]
    public class ReviveCountdownComponent : IComponent
    {
        public float timeLeft;
    }

    /// <summary>
    /// The three request components carry no data; adding one to a meta entity makes the request.
    /// </summary>
    [Meta]
    public class ReviveForAdRequestComponent : IComponent
    {
    }

    [Meta]
    public class ReviveForCurrencyRequestComponent : IComponent
    {
    }

    [Meta]
    public class ReviveForFreeRequestComponent : IComponent
    {
    }

    [Ui]
    public class ReviveModalViewComponent : IComponent
    {
        public ReviveModalView view;
    }

    [Meta]
    public class RevivePriceComponent : IComponent
    {
        public int value;
    }

    [Meta, Unique]
    public class ReviveStateComponent : IComponent
    {
        public ReviveState current;
    }

    [Meta]
    public class ReviveStateListenerComponent : IComponent
    {
        public IReviveStateListener listener;
    }

    [Meta]
    public class RevivesCountComponent : IComponent
    {
        public int value;
    }

    [Meta]
    public class RevivesForAdCountComponent : IComponent
    {
        public int value;
    }

    [Meta, Unique]
    public class RevivesForCurrencyCountComponent : IComponent
    {
        public int value;
    }

    [Meta, Unique]
    public class UsedAdReviveComponent : IComponent
    {
        public bool value;
    }

    [Meta]
    public class UsedFreeReviveComponent : IComponent
    {
        public bool value;
    }

    [Meta]
    public class UsedGoldReviveComponent : IComponent
    {
        public float value;
    }

    /// <summary>
    /// An empty class that only gives ReviveModalViewComponent a type to hold.
    /// </summary>
    public class ReviveModalView
    {
    }
}
