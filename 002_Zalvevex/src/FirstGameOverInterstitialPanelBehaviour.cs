/*
 * Game-over panel that, on opening, starts the "FirstGameOver" interstitial and closes itself when
 * the ad reports its end or after two seconds, whichever comes first. Close checks IsActive before
 * closing. The panel is offered only when the ad controller approves it.
 */
using Zalvevex.GameOverWindow;
using Zenject;

public class FirstGameOverInterstitialPanelBehaviour : GameOverPanelBehaviour
{
    [Inject]
    private readonly IAdFlowController _adFlowController;

    protected override void Awake()
    {
        base.Awake();
        _window.Opened.Add(WindowOpened);
    }

    private void WindowOpened()
    {
        _adFlowController.TriggerInterstitial("FirstGameOver", OnInterstitialEnded);
        Invoke("Close", 2f);
    }

    private void OnInterstitialEnded(bool succeded)
    {
        Close();
    }

    private void Close()
    {
        if (_window.IsActive)
            _window.Close();
    }

    public override bool CanBeShown()
    {
        return _adFlowController.ShouldDisplayFirstGameOverInterstitial();
    }

    /// <summary>
    /// Empty because this panel passes the game-over window to nothing further.
    /// </summary>
    protected override void InjectGameOverWindowToPanels(GameOverWindowBehaviour gameOverWindow)
    {
    }
}
