/*
 * Bundles the spawn, approach, move and drop systems for a pickup-dropping NPC into one feature.
 */
using Entitas;

namespace Zalvevex.NPC {
  public class PickupDroppingNPCSystem : InjectableFeature  {

    public PickupDroppingNPCSystem(Contexts contexts) {
      Add(new SpawnPickupDroppingNPCSystem(contexts));
      Add(new ApproachPickupDroppingNPCSystem(contexts));
      Add(new MovePickupDroppingNPCSystem(contexts));
      // Each notify system is added right after the step it reports: moving after the move,
      // disappearance after the drop.
      Add(new NotifyNPCMovingListenersSystem(contexts));
      Add(new NPCDropPickupSystem(contexts));
      Add(new NotifyNPCDisappearedListenersSystem(contexts));
    }

  }
}
