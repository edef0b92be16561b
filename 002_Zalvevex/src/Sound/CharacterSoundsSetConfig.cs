using UnityEngine;

namespace Zalvevex.Sound
{
    /// <summary>
    /// A skin's character sounds (PlayerSkin.soundSet); no system plays them.
    /// </summary>
    [CreateAssetMenu(menuName = "Sound/Character Sounds Set")]
    public class CharacterSoundsSetConfig : ScriptableObject
    {
    }
}
