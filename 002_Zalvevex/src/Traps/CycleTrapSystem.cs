/*
 * Builds one feature for cycle traps by adding each system in a fixed sequence with the shared
 * contexts: alert and cycle timers, notification, setup of the next alert and timer, deadly-state
 * changes, then reset and initialisation.
 */
using Entitas;
using UnityEngine;
using Zalvevex.Traps.CycleTrap;

namespace Zalvevex.Traps {
    public class CycleTrapSystem : InjectableFeature {
        public CycleTrapSystem(Contexts contexts) {
            Add(new AlertTimerSystem(contexts));
            Add(new ShowAlertSystem(contexts));
            Add(new CycleTimerSystem(contexts));
            Add(new NotifyBehaviourSystem(contexts));
            Add(new SetupNextAlertSystem(contexts));
            Add(new SetupNextTimerSystem(contexts));
            Add(new ChangeDeadlyStateSystem(contexts));
            Add(new RemoveStateRequestSystem(contexts));
            Add(new ResetCycleTrapSystem(contexts));
            // The two initialisation systems come last, after the timer, state-change and reset
            // systems, one for gameplay start and one for spawning.
            Add(new InitOnGameplayStartSystem(contexts));
            Add(new InitOnSpawnSystem(contexts));
        }
    }
}
