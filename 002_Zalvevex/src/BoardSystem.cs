/*
 * Assembles the board from six child features, all sharing one Contexts, added in order from
 * Perlin seeding to traps.
 */
using Zalvevex.Board;

namespace Zalvevex {
    public class BoardSystem : InjectableFeature {
        public BoardSystem(Contexts contexts) {
            Add(new PerlinSystem(contexts));
            Add(new SafePathSystem(contexts));
            Add(new BiomeSystem(contexts));
            Add(new TilesetSystem(contexts));
            Add(new TilesSystem(contexts));
            Add(new TrapsSystem(contexts)); 
        }
    }
}
