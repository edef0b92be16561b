/*
 * Meta component holding whether the magnet effect is on.
 */
using Entitas;

namespace Zalvevex.Effect
{
    [Meta]
    public class HasMagnetComponent : IComponent
    {
        public bool value;
    }
}
