using UnityEngine;

namespace Zalvevex
{
    /// <summary>
    /// Player settings: the skin owned and equipped on a first run.
    /// </summary>
    [CreateAssetMenu(menuName = "Player/Config")]
    public class PlayerConfig : ScriptableObject
    {
        public PlayerSkin defaultSkin;
    }
}
