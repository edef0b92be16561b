using CrosspromoClient;
using Zalvevex;
using UnityEngine;
using Zenject;

public class Crosspromo : MonoBehaviour, IGameStateListener
{
    [Inject] private readonly Contexts _contexts;

    public CrosspromoConfig CrosspromoConfig;

    public GameObject ParentObj;
    public GameObject ViewObj;
    public GameObject Background;

    
    CrossPromo cp;
    /// <summary>
    /// The client must be created before the state listener is registered, because a state change
    /// calls Refresh on it.
    /// </summary>
    private void Start()
    {
        cp = new CrossPromo();
        cp.Init(this.CrosspromoConfig.ApiBaseUrl, this.CrosspromoConfig.BundleId, ParentObj, ViewObj, Background);
        _contexts.meta.CreateEntity().AddGameStateListener(this);
    }

    public void OnActivate()
    {
        // Default true: a missing remote key still refreshes the promo.
        if (!RemoteSettings.GetBool(this.CrosspromoConfig.remoteSettingsKey, true))
        {
            return;
        }
        
        cp.Refresh();
    }

    public void OnClick()
    {
        cp.OnClick();
    }

    public void StateChanged(GameState prev, GameState current)
    {
        // Refreshes when leaving gameplay, not when entering it.
        if(prev == GameState.Gameplay)
            OnActivate();
    }
}
