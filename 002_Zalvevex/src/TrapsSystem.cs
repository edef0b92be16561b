/*
 * Composes trap handling into one feature, registering behaviour assignment first, then the
 * remote, projectile and cycle trap systems.
 */
using Entitas;

namespace Zalvevex {
    public class TrapsSystem : InjectableFeature {
        public TrapsSystem(Contexts contexts) {
            Add(new Traps.AddTrapBehaviourSystem(contexts));
            Add(new Traps.RemoteTrapSystem(contexts));
            Add(new Traps.ProjectileTrapSystem(contexts));
            Add(new Traps.CycleTrapSystem(contexts));
        }
    }
}
