/*
 * Enum naming the menu, in-game, clock and overall music volume mixer properties.
 */
namespace Zalvevex.Sound
{
    public enum MusicMixerProperties
    {
        MenuMusicVolume,
        IngameMusicVolume,
        ClockMusicVolume,
        MusicVolume
    }
}
