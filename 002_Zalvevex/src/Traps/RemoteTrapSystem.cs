/*
 * Bundles the remote-trap systems into one feature, registered in order: setup on spawn, behaviour
 * setup on spawn, then collision switching.
 */
using Entitas;

namespace Zalvevex.Traps {
    public class RemoteTrapSystem : InjectableFeature {
        public RemoteTrapSystem(Contexts contexts) {
            Add(new RemoteTrap.InitOnSpawnSystem(contexts));
            Add(new RemoteTrap.InitBehaviourOnSpawnSystem(contexts));
            Add(new RemoteTrap.SwitchCollisionSystem(contexts));
        }
    }
}
