/*
 * Bundles four safe-path systems into one feature, added in order from safe zone to path
 * validation.
 */
namespace Zalvevex.Board {
    public class SafePathSystem : InjectableFeature {

        public SafePathSystem(Contexts contexts) {
            Add(new SafeZoneSystem(contexts));
            Add(new MarkAccesibleTilesSystem(contexts));
            Add(new EnsureAccessibleTilesSystem(contexts));
            Add(new ValidPathSystem(contexts));
        }
    }
}
