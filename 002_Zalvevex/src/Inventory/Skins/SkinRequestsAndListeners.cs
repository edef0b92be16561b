/*
 * Request components for extra lives on a target entity and for timed invincibility, plus
 * callbacks for showing a skin and for unlocking one.
 */
using Entitas;

namespace Zalvevex.Inventory.Skins
{
    [Requests]
    public class ExtraLifesRequestComponent : IComponent
    {
        public int amount;
        public CoreEntity target;
    }

    [Requests]
    public class InvincibilityRequestComponent : IComponent
    {
        public float duration;
    }

    public interface ISkinView
    {
        void UpdateView(PlayerSkin skin);
    }

    public interface INewUnlockedSkinListener
    {
        void OnSkinUnlocked(PlayerSkin skin);
    }
}
