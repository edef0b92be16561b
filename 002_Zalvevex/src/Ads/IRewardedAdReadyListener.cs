/// <summary>
/// Receives a rewarded ad's readiness as a boolean through OnRewardedAdReady.
/// </summary>
public interface IRewardedAdReadyListener
{
    void OnRewardedAdReady(bool isReady);
}
