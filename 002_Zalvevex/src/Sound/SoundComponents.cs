/*
 * Core component holding a character sounds set, and the empty class it refers to.
 */
using Entitas;

namespace Zalvevex.Sound
{
    [Core]
    public class CharacterSoundsSetComponent : IComponent
    {
        public CharacterSoundsSet instance;
    }

    public class CharacterSoundsSet
    {
    }
}
