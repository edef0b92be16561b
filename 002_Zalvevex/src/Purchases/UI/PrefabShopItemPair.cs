/*
 * Serialized link from a type name string to the prefab shown for shop items of that type.
 */
using System;

using UnityEngine;

namespace Zalvevex.Purchases.UI
{
    [Serializable]
    public class PrefabShopItemPair
    {
        public string type; 
        public GameObject prefab;
    }
}
