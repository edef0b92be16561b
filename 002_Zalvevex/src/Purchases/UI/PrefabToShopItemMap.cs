/*
 * Finds the prefab for a shop item type by comparing each pair's string to Type.ToString(), the
 * full name such as Zalvevex.Purchases.BasicShopItem. The first match wins, and the result is null
 * when nothing matches.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace Zalvevex.Purchases.UI
{
    [CreateAssetMenu(menuName = "Purchases/Prefab To Shop Item Map")]
    public class PrefabToShopItemMap : ScriptableObject
    {
        public List<PrefabShopItemPair> pairs = new List<PrefabShopItemPair>();
        
        public GameObject GetPrefab(Type type)
        {
            var pair = pairs.Find(p => p.type == type.ToString());

            return pair != null ? pair.prefab : null;
        }
    }
}
