/*
 * Asset pairing a localization key with a group of tilesets, named in VisitTilesetsQuest
 * descriptions.
 */
using Zalvevex.Board;
using UnityEngine;

namespace Zalvevex.Quests {
    
    [CreateAssetMenu(menuName = "NamedTileset")]
    public class NamedTilesets : ScriptableObject {
        public string name_key;
        public Tileset[] tilesetsList;
    }
    
}
