using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.Inventory
{
    /// <summary>
    /// Every item asset that the container injects at start.
    /// </summary>
    [CreateAssetMenu(menuName = "Inventory/Items Config")]
    public class ItemsConfig : ScriptableObject
    {
        public List<Item> items;
    }
}
