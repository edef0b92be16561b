/*
 * Config asset that holds the thresholds AdFlowController uses to time interstitials: minimum
 * score, game and time gaps, ad-free rounds after a rewarded ad, and session minimums for special
 * interstitials.
 */
using UnityEngine;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Config/Ads Config")]
    public class AdConfig : ScriptableObject
    {
		[Header("Game over interstitials")]
		public int minScoreToShowInterstitials;
		public int minGamesBetweenIntestitials;
		/// <summary>
		/// Compared against Time.time, so these values are in seconds.
		/// </summary>
		public int minTimeBetweenInterstitials;
		public int initialTimeBeforeInterstitial;
		public int noAdGamesAfterRewarded;
		
		[Header("Other interstitials")]
		public bool showFirstGameOverInterstitial = false;
		public int minSessionsForFirstGameOverInterstitial;
		public bool showStartupInterstitial = false;
		public int minSessionsForStartupInterstitial;
    }
}
