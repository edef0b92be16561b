/*
 * Groups board setup into a feature that adds only the Perlin seed system.
 */
namespace Zalvevex.Board {

    public class PerlinSystem : InjectableFeature {

        public PerlinSystem(Contexts contexts) {
            Add(new SetPerlinSeedSystem(contexts));
        }
    }
}
