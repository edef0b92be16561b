/*
 * Core-context components that tie the player entity to listener objects for kill, destination,
 * speed-modifier and tile-coordinate events, and to the ISkinView that shows its skin.
 * PlayerSkinView adds itself as SkinView on a new player entity in Awake.
 */
using Entitas;

namespace Zalvevex.Player
{
    [Core]
    public class PlayerKilledListenerComponent : IComponent
    {
        public IPlayerKilledListener listener;
    }

    [Core]
    public class PlayerMovementDestinationListenerComponent : IComponent
    {
        public IPlayerMovementDestinationListener listner;
    }

    [Core]
    public class PlayerSpeedModifierListenerComponent : IComponent
    {
        public IPlayerSpeedModifierListener listner;
    }

    [Core]
    public class PlayerTileCoordsListenerComponent : IComponent
    {
        public IPlayerTileCoordsListener listner;
    }

    [Core]
    public class SkinViewComponent : IComponent
    {
        public ISkinView instance;
    }

    public interface IPlayerKilledListener
    {
    }

    public interface IPlayerMovementDestinationListener
    {
    }

    public interface IPlayerSpeedModifierListener
    {
    }

    public interface ISkinView
    {
        /// <summary>
        /// PlayerSkinView's version replaces any previous model and applies the material for level.
        /// </summary>
        void ChangeSkin(PlayerSkin skin, int level);
    }
}
