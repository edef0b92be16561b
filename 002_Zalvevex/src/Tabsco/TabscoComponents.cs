/*
 * Components in the Tabsco namespaces: a unique meta round number, a tile flag with no data, and
 * the wave values of a water tile.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Tabsco.Round
{
    [Meta, Unique]
    public class RoundComponent : IComponent
    {
        public int number;
    }
}

namespace Tabsco.Tiles
{
    [Tiles]
    public class TileComponent : IComponent
    {
    }

    [Tiles]
    public class WaterTileComponent : IComponent
    {
        public float frequencyX;
        public float frequencyY;
        public float amplitude;
    }
}
