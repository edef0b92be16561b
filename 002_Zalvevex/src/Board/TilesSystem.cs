/*
 * Gathers the board and tile systems into one feature built from the shared Contexts, and hands
 * that same instance to every child system. The systems are registered in a fixed sequence: board
 * cleanup first, then board creation, tile setup and spawning, animation, loot and damage,
 * removal, falling and grounding, and finally cleanup after tiles are destroyed.
 */
using Entitas;

namespace Zalvevex.Board {
  public class TilesSystem : InjectableFeature {
    public TilesSystem(Contexts contexts) {
      // The four board cleanup systems are registered ahead of every system that builds a board or
      // spawns tiles.
      Add(new CleanStartingTilesetSystem(contexts));
      Add(new CleanBoardOnGameOverSystem(contexts));
      Add(new CleanBoardOnGameStartSystem(contexts));
      Add(new CleanBoardOnRequestSystem(contexts));
      Add(new CreateMenuBoardSystem(contexts));
      Add(new FallTilesOnMainMenuSystem(contexts));
      Add(new CreateStartingTilesetSystem(contexts));
      Add(new CreatePregameplayBoardSystem(contexts));
      Add(new UpdateTileCoordsSystem(contexts));
      Add(new AddTileSystem(contexts));
      Add(new ValidateMinTileRowIndex(contexts));
      Add(new AddRotationSystem(contexts));
      Add(new PickTileTypeSystem(contexts));
      Add(new SpawnTileSystem(contexts));
      Add(new AddAppearAnimationSystem(contexts));
      Add(new WaveAnimationSystem(contexts));
      Add(new DropLootFromDestructibleSystem(contexts));
      Add(new DestructibleViewSystem(contexts));
      Add(new AddDamageSystem(contexts));
      Add(new RemoveTilesSystem(contexts));
      Add(new AddFallingAnimationSystem(contexts));
      Add(new GroundObjectsSystem(contexts));
      Add(new ScaleToTileSystem(contexts));
      Add(new GroundPlayerSystem(contexts));
      Add(new DestroyFallingTilesSystem(contexts));
      Add(new CleanOnTileDestroyedSystem(contexts));
    }
  }
}
