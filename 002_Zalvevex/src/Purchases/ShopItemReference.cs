using UnityEngine;

namespace Zalvevex.Purchases
{
    /// <summary>
    /// Names the shop item that the views on this object and its children show.
    /// </summary>
    public class ShopItemReference : MonoBehaviour
    {
        public ShopItem shopItem;
    }
}
