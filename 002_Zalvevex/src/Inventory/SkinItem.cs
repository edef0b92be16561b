/*
 * Inventory item that, when received, passes its skin to the skins service to unlock it.
 */
using Zalvevex.Inventory.Skins;
using UnityEngine;
using Zenject;

namespace Zalvevex.Inventory
{
    [CreateAssetMenu(menuName = "Inventory/Skin Item")]
    public class SkinItem : Item
    {
        public PlayerSkin skin;

        [Inject] protected readonly SkinsService _service;

        public override void Receive()
        {
            // A skin that is already unlocked gains experience instead, unless it is fully
            // progressed.
            _service.UnlockSkin(skin);
        }
    }
}
