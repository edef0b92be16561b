using UnityEngine;

namespace Zalvevex.RateUs
{
    /// <summary>
    /// When the rate-us prompt may come back (seconds), from which meta level, and what counts as
    /// a good run. iosStoreUrl is the game's App Store page; Android uses the Play Store page of
    /// the application identifier.
    /// </summary>
    [CreateAssetMenu(menuName = "Config/Rate Us Config")]
    public class RateUsConfig : ScriptableObject
    {
        public int minMetaLevel;
        public float delayBeforeNextRateUs;
        public float minDistance;
        public int minExpGained;
        public int minCoinsCollected;
        public string iosStoreUrl;
    }
}
