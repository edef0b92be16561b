/*
 * Entitas meta components for the coins ad cooldown: a unique availability flag, the unique date
 * the ad is available again, and the unique seconds left. A listener component, not marked unique,
 * can sit on several entities.
 */
using System;
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Zalvevex.Purchases
{
    [Meta, Unique]
    public class CoinsAdAvailableComponent : IComponent
    {
    }

    [Meta, Unique]
    public class CoinsAdAvailableDateComponent : IComponent
    {
        public DateTime value;
    }

    [Meta, Unique]
    public class TimeLeftToCoinsAdComponent : IComponent
    {
        public float value;
    }

    [Meta]
    public class CoinsAdAvailableListenerComponent : IComponent
    {
        public ICoinsAdAvailableListener listener;
    }
}
