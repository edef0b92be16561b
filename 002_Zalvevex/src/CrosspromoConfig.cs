/*
 * Asset holding the cross-promotion settings: the bundle id passed to the promo client, the remote
 * settings switch key, and the API base URL.
 */
using Zalvevex;
using UnityEngine;
using Zenject;

[CreateAssetMenu(menuName = "Config/CrosspromoConfig")]
public class CrosspromoConfig : ScriptableObject {
    
    [Tooltip("Game to exclude from promo view")]
    public string BundleId;
    
    [Tooltip("RemoteSettings key to enable/disalbe crosspromo")]
    public string remoteSettingsKey = "showCrosspromo";
    
    [Tooltip("URL to Crosspromo Lambda at AWS")]
    public string ApiBaseUrl = "https://crosspromo-api.example/prod/Crosspromo";
}
