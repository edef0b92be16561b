using System.Collections.Generic;
using UnityEngine;

namespace Zalvevex.Combat
{
    /// <summary>
    /// Every enemy asset of the game, found by asset name.
    /// </summary>
    [CreateAssetMenu(menuName = "Config/Enemies Config")]
    public class EnemiesConfig : ScriptableObject
    {
        public List<Enemy> enemies;

        public Enemy GetEnemy(string enemyAssetName)
        {
            return enemies.Find(enemy => enemy.name == enemyAssetName);
        }
    }
}
