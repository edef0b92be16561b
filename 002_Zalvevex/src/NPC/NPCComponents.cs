/*
 * Core-context components for NPC state. Field-less ones, such as NPCDisappeared and
 * PickupDroppingNPCCatched, become boolean flags on the entity. The rest hold a count, a drop
 * ratio, an item count, a PickupDroppingNPC config or a listener object. The listener interfaces
 * and PickupDroppingNPC declare no members here.
 */
using Entitas;

namespace Zalvevex.NPC
{
    [Core]
    public class NPCDisappearedComponent : IComponent
    {
    }

    [Core]
    public class NPCDisappearedListenerComponent : IComponent
    {
        public INPCDisappearedListener listener;
    }

    [Core]
    public class NPCMovingListenerComponent : IComponent
    {
        public INPCMovingListener listener;
    }

    [Core]
    public class NPCScheduledMovesComonent : IComponent
    {
        public int count;
    }

    [Core]
    public class PickupDropRatioComponent : IComponent
    {
        public int value;
    }

    [Core]
    public class PickupDroppingNPCCatched : IComponent
    {
    }

    [Core]
    public class PickupDroppingNPCComponent : IComponent
    {
        public PickupDroppingNPC config;
    }

    [Core]
    public class PickupDroppingNPCItemCountComponent : IComponent
    {
        public int value;
    }

    public interface INPCDisappearedListener
    {
    }

    public interface INPCMovingListener
    {
    }

    public class PickupDroppingNPC
    {
    }
}
