/*
 * Entitas meta components for free coins: a unique availability flag, the date coins become free,
 * the seconds left until then, and the listener told of flag changes.
 */
using System;
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Purchases
{
    [Unique]
    [Meta]
    public class FreeCoinsAvailableComponent : IComponent
    {
    }

    [Unique]
    [Meta]
    public class FreeCoinsAvailableDateComponent : IComponent
    {
        public DateTime value;
    }

    [Unique]
    [Meta]
    public class TimeLeftToFreeCoinsComponent : IComponent
    {
        public float value;
    }

    [Unique]
    [Meta]
    public class FreeCoinsAvailableListenerComponent : IComponent
    {
        public IFreeCoinsAvailableListener listener;
    }
}
