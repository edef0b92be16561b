using UnityEngine;

namespace Zalvevex.Inventory
{
    /// <summary>
    /// Base for anything the player can be given; shop items grant it through Receive.
    /// </summary>
    public abstract class Item : ScriptableObject
    {
        public Sprite itemImage;

        public abstract void Receive();
    }
}
