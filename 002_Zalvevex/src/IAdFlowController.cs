using Zalvevex.Common;

/// <summary>
/// Decides when ads may show, requests them from the provider and turns the provider's ad
/// events into meta entities.
/// </summary>
public interface IAdFlowController
{
	void AdEnded(string id, AdProvider.AdType type, AdProvider.AdStatus status, string placement);
	void AdReady(AdProvider.AdType type);
	void AdStarted(AdProvider.AdType type);
	bool IsAdReady(AdProvider.AdType adType);
	bool RequestRewardedAd(string placement, System.Action<bool> callback);
	bool ShouldDisplayGameOverInterstitial();
	bool ShouldDisplayFirstGameOverInterstitial();
	bool ShouldDisplayStartupInterstitial();
	bool TriggerInterstitial(string adPlacement, System.Action<bool> callback = null);
	void SignToAdEvents(System.Action onAdStarted, System.Action<bool> onAdEnded);
	void NotifyRoundFinished(int score);
}
