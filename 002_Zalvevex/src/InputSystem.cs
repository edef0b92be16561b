/*
 * Groups the input systems into one feature, adding each with the shared contexts in a fixed
 * order.
 */
namespace Zalvevex {
	public class InputSystem : InjectableFeature
	{
		 public InputSystem(Contexts contexts)
		{
			Add(new GameInput.InitQueueSystem(contexts));
			Add(new GameInput.ResetInputsSystem (contexts));
			Add(new GameInput.AddDirectionChangeSystem(contexts));
			Add(new GameInput.RotateOnInputSystem(contexts));
			Add(new GameInput.SetNewDirectionSystem(contexts));

			// Tap clearing is added last, after the input-handling systems.
			Add(new GameInput.ClearTapSystem(contexts));
        }
    }
}
