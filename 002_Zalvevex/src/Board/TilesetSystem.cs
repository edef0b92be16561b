/*
 * Builds one feature from the board's tileset systems, passing the shared contexts to each and
 * adding them in a fixed sequence, from handling existing and new children through pickup and
 * enemy spawning to cleanup.
 */
using Entitas;
using UnityEngine;

namespace Zalvevex.Board {
    public class TilesetSystem : InjectableFeature {
        public TilesetSystem(Contexts contexts) {
            Add(new AddExistingChildrenSystem(contexts));

            // Existing children are handled before tileset spawning, so that step comes first in
            // this feature's list.
            Add(new SpawnTilesetSystem(contexts));
            Add(new AddNewChildrenSystem(contexts));
            Add(new SpawnPickupOnChildSystem(contexts));
            Add(new SpawnEnemyOnChildSystem(contexts));
            Add(new FlagDontSpawnChildSystem(contexts));
            Add(new RemoveAgedTilesetsSystem(contexts));
            Add(new CleanTilesetsOnGameOverSystem(contexts));
        }
    }
}
