/*
 * Wraps the single system that consumes level modifier requests as one feature.
 */
namespace Zalvevex.Effect
{
	public class LevelModifierSystem : InjectableFeature
	{
		public LevelModifierSystem(Contexts contexts)
		{
		    Add(new LevelModifier.ConsumeLevelModifierRequestSystem(contexts));
		}
	}
}
