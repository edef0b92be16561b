/*
 * Builds a cross-promotion client from its config on Start and registers itself as a game state
 * listener. Each time the game state leaves Gameplay, it refreshes the promo unless the configured
 * remote setting is false.
 */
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

    
    CrossPromo _crossPromo;
    private void Start()
    {
        _crossPromo = new CrossPromo();
        _crossPromo.Init(this.CrosspromoConfig.ApiBaseUrl, this.CrosspromoConfig.BundleId, ParentObj, ViewObj, Background);
        _contexts.meta.CreateEntity().AddGameStateListener(this);
    }

    public void OnActivate()
    {
        // A missing remote key counts as true, so the promo refreshes unless the setting turns it
        // off.
        if (!RemoteSettings.GetBool(this.CrosspromoConfig.remoteSettingsKey, true))
        {
            return;
        }
        
        _crossPromo.Refresh();
    }

    public void OnClick()
    {
        _crossPromo.OnClick();
    }

    public void StateChanged(GameState prev, GameState current)
    {
        if(prev == GameState.Gameplay)
            OnActivate();
    }
}
