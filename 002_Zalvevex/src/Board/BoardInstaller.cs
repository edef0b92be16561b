/*
 * Registers the board, biome, tile and trap services as single shared instances in the Zenject
 * container, and binds the inspector-assigned configs and biome assets so they can be injected.
 * The biomes are sorted in place before the list is bound, so every consumer of the injected
 * List<Biome> sees them in order.
 */
using System.Collections.Generic;
using Zalvevex.Combat;
using Zalvevex.Traps;
using UnityEngine;
using Zenject;

namespace Zalvevex.Board
{
    [CreateAssetMenu(menuName = "Config/Tiles Installer")]
    public class BoardInstaller : ScriptableObjectInstaller
    {
        public List<Biome> biomes;
        public Biome trainingBiome;
        public BoardConfig boardConfig;
        public TileAnimationParams tileAnimationParams;
        public BaseTerrainGenerator defaultTerrainGenerator;
        
        public override void InstallBindings()
        {
            Container.Bind<BoardService>().AsSingle();
            Container.Bind<BiomeService>().AsSingle();
            Container.Bind<TilePositionIndex>().AsSingle();
            Container.Bind<TilesetSpawnService>().AsSingle();
            Container.Bind<CycleTrapService>().AsSingle();
            Container.Bind<ProjectileTrapService>().AsSingle();

            Container.BindInstance(defaultTerrainGenerator).AsSingle();
            Container.BindInstance(boardConfig);
            Container.BindInstance(tileAnimationParams);
            Container.BindInstance(trainingBiome);
            
            Container.Bind<TilesetAccessiblityCache>().AsSingle();

            SortBiomes();
            Container.BindInstance(biomes);
        }

        /// <summary>
        /// Sorts the asset's own lists in place. Biomes go ascending by playerLevel, so levels 3,
        /// 1, 2 become 1, 2, 3; then each biome's enemies and tilesets are sorted with their
        /// comparers.
        /// </summary>
        void SortBiomes()
        {
            biomes.Sort((x, y) => { return x.playerLevel.CompareTo(y.playerLevel); });
            
            foreach (var biome in biomes) {
                biome.enemies.Sort(new EnemyLevelComparer());
                biome.tilesets.Sort(new TilesetComparer());
            }
        }
    }
}
