/*
 * Groups the magnet systems, adding the one that sets the magnet active before the one that
 * applies its effect.
 */
namespace Zalvevex.Effect
{
	public class MagnetSystem : InjectableFeature
	{
		public MagnetSystem(Contexts contexts)
		{
		    Add(new SetMagnetActiveSystem(contexts));
		    Add(new ApplyMagnetEffectSystem(contexts));
		}
	}
}
