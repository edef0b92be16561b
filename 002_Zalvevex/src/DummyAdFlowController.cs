using Zalvevex.Common;

/// <summary>
/// IAdFlowController that shows nothing. It answers yes to every readiness and display query and
/// ignores lifecycle notifications and subscriptions.
/// </summary>
public class DummyAdFlowController : IAdFlowController
{
	public void AdEnded(string id, AdProvider.AdType type, AdProvider.AdStatus status, string placement)
	{
		
	}


	public void AdReady(AdProvider.AdType type)
	{
		
	}

	public void AdStarted(AdProvider.AdType type)
	{
		
	}

	public bool IsAdReady (AdProvider.AdType adType)
	{
		return true;
	}

	public bool RequestRewardedAd (string placement, System.Action<bool> callback)
	{
		// Reports the rewarded ad as completed at once; the callback is invoked directly, so it
		// must not be null.
		callback(true);
		return true;
	}

	public bool ShouldDisplayGameOverInterstitial()
	{
		return true;
	}

	public bool ShouldDisplayFirstGameOverInterstitial()
	{
		return true;
	}

	public bool ShouldDisplayStartupInterstitial()
	{
		return true;
	}

	public bool TriggerInterstitial(string adPlacement, System.Action<bool> callback)
	{
		// Returns success without invoking the callback.
		return true;
	}

	public void SignToAdEvents(System.Action onAdStarted, System.Action<bool> onAdEnded)
	{
	}

	public void NotifyRoundFinished(int score)
	{
	}
}
