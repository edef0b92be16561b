using System;
using UnityEngine;

namespace CrosspromoClient
{
    /// <summary>
    /// Public entry point: the host calls Init once, then calls Refresh to rotate the banner and
    /// OnClick when it is tapped.
    /// </summary>
    public class CrossPromo
    {
        /// <summary>
        /// Crosspromo data cache manager.
        /// </summary>
        private GamesInfoDataCache _dataCache;

        /// <summary>
        /// Crosspromo gui
        /// </summary>
        private View _view;
        
        // detected, the ios or android
        private string _os;
        private string _gamesJson;

        /// <summary>
        /// bundle identifier of host app
        /// </summary>
        private string _hostBundleId;

        /// <summary>
        /// api url
        /// </summary>
        private string _apiBaseUrl;

        /// <summary>
        /// Flag to show if we are load crosspromo games info well
        /// </summary>
        private bool _initSuccess;
        
        // currently active game from crosspromo games info
        private int _activeGame = -1;
        
        // init. crosspromo client
        public void Init(string apiBaseUrl, string bundleId, GameObject parentObj, GameObject viewObj, GameObject background)
        {
            // bundle identifier of host app
            _hostBundleId = GetBundleId(bundleId);

            // api url for games info
            _apiBaseUrl = apiBaseUrl;
            
            // instance of crosspromo view. background image, button, etc
            _view = new View();
            
            // init view: background image, buttons, ets
            _view.Init(parentObj, viewObj, background);
            
            // instance of data cache for games info and background image, etc.
            _dataCache = new GamesInfoDataCache();
            
            // OS where app is running
            _os = DetectOS();
            
            // On platforms DetectOS does not map, no request is made, _initSuccess stays false,
            // and Refresh and OnClick do nothing.
            if (_os != null)
            {
                // start api request to load last games info with user device params
                _view.GetMonoBehaviour().StartCoroutine(
                    AsyncApiGet(
                        _apiBaseUrl, 
                        _os, 
                        PostInit));
            }
        }

        // called when the games info request has finished
        private void PostInit()
        {
            // Runs after the request finishes, whether or not it succeeded, so the saved list can
            // still be used.
            _initSuccess = _dataCache.Init(_gamesJson, _view.GetMonoBehaviour());
        }
        
        // get next game and show its image in the crosspromo view
        public void Refresh()
        {
            // _initSuccess must be checked first because gamesInfo is null until the cache loads.
            if (_initSuccess && NextGame())
            {
                string player_image_file_path = _dataCache.FullPath(_dataCache.gamesInfo.games[_activeGame].local_file);
                
                // refresh the crosspromo view with new image from another game in the cache
                _view.Refresh(player_image_file_path);
            }
        }

        // player clicked on the crosspromo image
        public void OnClick()
        {
            // need to be sure that view had been showed, and its button had been clicked
            if (_initSuccess && _activeGame > -1)
            {
                // _activeGame is above -1 only after a Refresh found a game whose icon was shown.
                Application.OpenURL(_dataCache.gamesInfo.games[_activeGame].url);
            }
        }

        // moves us to the next entry in the games list.
        private bool NextGame()
        {
            if (_dataCache.gamesInfo.gamesCount > 0)
            {
                // Up to gamesCount + 1 steps, so starting from -1 or any other index every entry
                // is tried at least once before giving up.
                for (int i = 0; i <= _dataCache.gamesInfo.gamesCount; i++)
                {
                    _activeGame = (_activeGame + 1) % _dataCache.gamesInfo.gamesCount;
                    
                    // The host game is skipped by comparing bundle ids exactly, so a different
                    // letter case counts as another game.
                    if (_dataCache.IsAvailable(_activeGame) && !_dataCache.gamesInfo.games[_activeGame].bundle_id.Equals(_hostBundleId))
                    
                    {
                        return true;
                    }
                }
            }
            
            // Resetting to -1 blocks OnClick from opening a link while no game is being shown.
            _activeGame = -1;
            
            return false;
        }

        // detect the OS we are running on
        private string DetectOS()
        {
            RuntimePlatform platform = Application.platform;

            switch (platform)
            {
                case RuntimePlatform.Android:
                    return "droid";
                case RuntimePlatform.OSXEditor:
                // Editor runs use the "ios" list so the banner can be tried without a device.
                case RuntimePlatform.WindowsEditor:
                case RuntimePlatform.IPhonePlayer:
                    return "ios";
                default:
                    return null;
            }
        }

        // return the given bundle id, or the app's own bundle id if none was given
        private string GetBundleId(string bundleId)
        {
            // An empty string means "use this app's identifier". A null argument throws here.
            if (bundleId.Length == 0)
            {
                bundleId =  Application.identifier;
            }

            return bundleId;
        }

        private System.Collections.IEnumerator AsyncApiGet(string base_url, string param, Action post)
        {
            // make a request to the API passing in the platform for filtering
            using (WWW www = new WWW(string.Format("{0}?platform={1}", base_url, param)))
            {
                while (!www.isDone)
                {
                    yield return null;
                }

                if (string.IsNullOrEmpty(www.error))
                {
                    // save games info json
                    _gamesJson = System.Text.Encoding.Default.GetString(www.bytes);
                }
                else
                {
                    _gamesJson = "";
                }
            }

            // Called after the using block, once the request object has been disposed.
            post();
        }
    }
}
