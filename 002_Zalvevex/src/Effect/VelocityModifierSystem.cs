/*
 * Groups the velocity modifier systems into one feature: the view update is added before
 * consumption, and removal is added last.
 */
namespace Zalvevex.Effect {
	public class VelocityModifierSystem : InjectableFeature {
		public VelocityModifierSystem(Contexts contexts) {
			Add(new VelocityModifier.UpdateVelocityModifierViewSystem(contexts));
            Add(new VelocityModifier.ConsumeVelocityModifierSystem(contexts));
            Add(new RemoveVelocityModifierSystem(contexts));
        }
    }
}
