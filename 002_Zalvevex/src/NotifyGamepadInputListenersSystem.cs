/*
 * Reactive system that passes the button of each collected gamepad input request to every core
 * entity holding a gamepad input listener.
 */
using System.Collections.Generic;
using Entitas;

namespace Zalvevex
{
    public class NotifyGamepadInputListenersSystem : ReactiveSystem<RequestsEntity>
    {
        private IGroup<CoreEntity> _listeners;

        public NotifyGamepadInputListenersSystem(Contexts contexts) : base(contexts.requests)
        {
            // Entitas groups stay live, so listener entities added later are included on the next
            // Execute.
            _listeners = contexts.core.GetGroup(CoreMatcher.GamepadInputListener);
        }

        protected override ICollector<RequestsEntity> GetTrigger(IContext<RequestsEntity> context)
        {
            return context.CreateCollector(RequestsMatcher.GamepadInput);
        }

        protected override bool Filter(RequestsEntity entity)
        {
            // Skips requests whose gamepad input was removed between collection and Execute.
            return entity.hasGamepadInput;
        }

        protected override void Execute(List<RequestsEntity> entities)
        {
            foreach (var entity in entities)
            {
                // Every request reaches every listener; with no listener entities nothing is
                // called.
                foreach (var listener in _listeners)
                {
                    listener.gamepadInputListener.instance.OnGamepadInput(entity.gamepadInput.button);
                }
            }
        }
    }
}
