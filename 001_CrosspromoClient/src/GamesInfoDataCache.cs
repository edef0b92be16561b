using UnityEngine;
using System.IO;
using System.Text.RegularExpressions;

namespace CrosspromoClient
{
    /// <summary>
    /// Field names must match the service's JSON keys because JsonUtility maps by field name.
    /// </summary>
    [System.Serializable]
    public class GameEntry
    {
        public string id;
        public string bundle_id; 
        public string name;
        public string url;
        public string icon_url;
        /// <summary>
        /// cached and local_file are not part of the service data; they are set on the device and
        /// written back to gamesInfo.json.
        /// </summary>
        public bool cached;
        public string local_file;
    }

    [System.Serializable]
    public class GamesInfo
    {
        public int version;
        public int gamesCount;
        public GameEntry[] games;
    }
    
    /// <summary>
    /// Keeps one games list, picked from the online and saved copies, plus the icon files in a
    /// cache folder under persistentDataPath.
    /// </summary>
    internal class GamesInfoDataCache
    {
        public GamesInfo gamesInfo;
        private string cacheDir;
        private MonoBehaviour monoBehaviour;

        public bool Init(string json, MonoBehaviour mb) {
            cacheDir = Path.Combine(Application.persistentDataPath, "crosspromocache");
            monoBehaviour = mb;

            GamesInfo onlineGamesInfo = null;
            // An empty string means the request failed, and the saved copy is then used alone; so
            // does a body that is not a games list.
            if (json.Length > 0)
            {
                try
                {
                    onlineGamesInfo = JsonUtility.FromJson<GamesInfo>(json);
                }
                catch (System.ArgumentException)
                {
                    onlineGamesInfo = null;
                }
            }

            GamesInfo savedGamesInfo = LoadLocalGamesInfo();

            // Null only when neither copy exists; Init then returns false and the banner stays
            // hidden.
            gamesInfo = SelectGamesInfo(onlineGamesInfo, savedGamesInfo);

            if(gamesInfo != null)
            {
                // download any missing game icons if necessary
                monoBehaviour.StartCoroutine(DownloadMissingData());
                return true;
            }

            return false;
        }

        // get full path for a file in the cache
        public string FullPath(string fileName)
        {
            return Path.Combine(cacheDir, fileName);
        }

        // check if game has cached image
        public bool IsAvailable(int gamesInfoIndex)
        {
            if (!gamesInfo.games[gamesInfoIndex].cached)
            {
                return false;
            }
            string path = Path.Combine(cacheDir, gamesInfo.games[gamesInfoIndex].local_file);
            // An entry flagged as cached still counts as missing if its file was deleted, so it is
            // downloaded again.
            if (gamesInfo.games[gamesInfoIndex].cached && File.Exists(path))
            {
                return true;
            }
            return false;
        }      
        

        private GamesInfo SelectGamesInfo(GamesInfo onlineGamesInfo, GamesInfo savedGamesInfo) 
        {
            GamesInfo result = null;

            if (onlineGamesInfo != null && savedGamesInfo != null)
            {
                // Only a strictly higher online version replaces the saved list; an equal version
                // keeps the saved one with its cached flags.
                if (savedGamesInfo.version < onlineGamesInfo.version)
                {
                    // online newer than offline, discard current cache
                    result = onlineGamesInfo;
                    // The old icons are deleted because the new list starts with no cached flags,
                    // and icon names may be reused.
                    ResetCacheDir();

                    // save the fresh data in the cache
                    SaveLocalGamesInfo(result);
                }
                else
                {
                    // local is the same or newer than online
                    result = savedGamesInfo;
                }
            }
            else if (onlineGamesInfo != null && savedGamesInfo == null)
            {
                result = onlineGamesInfo;

                // save the fresh data in the cache
                SaveLocalGamesInfo(result);
            }
            else if (onlineGamesInfo == null && savedGamesInfo != null)
            {
                result = savedGamesInfo;
            }
            
            return result;
        }

        // download missing data
        private System.Collections.IEnumerator DownloadMissingData()
        {
            // Loops to gamesCount, not games.Length, so the two must agree in the service data.
            for (int i = 0; i < gamesInfo.gamesCount; i++)
            {
                string local_file_name = BuildImageFileName(gamesInfo.games[i].bundle_id);

                if (!IsAvailable(i))
                {
                    // Waiting on each download runs them one at a time, in list order.
                    yield return monoBehaviour.StartCoroutine(DownloadToFile(gamesInfo.games[i].icon_url, local_file_name, i));
                }
            }
        }

        // download an image and save it locally
        // use StartCoroutine(DownloadToFile(url, localFilename, gamesInfoIndex)); to start
        private System.Collections.IEnumerator DownloadToFile(string url, string fileName, int gamesInfoIndex)
        {
            using (WWW www = new WWW(url))
            {
                while (!www.isDone)
                {
                    yield return null;
                }

                if (string.IsNullOrEmpty(www.error))
                {
                    File.WriteAllBytes(Path.Combine(cacheDir, fileName), www.bytes);

                    // The flags change only after the file has been written, so an entry marked
                    // cached points to a complete file.
                    gamesInfo.games[gamesInfoIndex].local_file = fileName;
                    gamesInfo.games[gamesInfoIndex].cached = true;
                }
                else
                {
                    gamesInfo.games[gamesInfoIndex].local_file = "";
                    gamesInfo.games[gamesInfoIndex].cached = false;
                }

                // update local Json to save cache state
                SaveLocalGamesInfo(gamesInfo);
            }
        }

        // take any string and return an accepted file name, no spaces or symbols.
        private string BuildImageFileName(string name)
        {
            // For example "com.Studio.Game-2" becomes "comstudiogame2.jpg". Bundle ids that differ
            // only in symbols or case share one file.
            return Regex.Replace(name, "[^a-zA-Z0-9]+", "").ToLower() + ".jpg";
        }

        // reset the cache directory by deleting it and then creating it again
        private void ResetCacheDir()
        {
            if (Directory.Exists(cacheDir))
            {
                Directory.Delete(cacheDir, true);
            }
            Directory.CreateDirectory(cacheDir);
        }

        private GamesInfo LoadLocalGamesInfo()
        {
            string gamesInfoPath = Path.Combine(cacheDir, "gamesInfo.json");
            if (File.Exists(gamesInfoPath))
            {
                // JsonUtility leaves cached and local_file at their saved values, so the cache
                // state survives restarts.
                StreamReader readSettingsFile = new StreamReader(gamesInfoPath);
                string savedData = readSettingsFile.ReadToEnd();
                readSettingsFile.Close();

                return JsonUtility.FromJson<GamesInfo>(savedData);
            }

            return null;
        }

        private void SaveLocalGamesInfo(GamesInfo gamesInfo)
        {
            string json = JsonUtility.ToJson(gamesInfo);

            // save local json settings
            SaveJson(json, "gamesInfo.json");
        }

        // save json in the cache
        private void SaveJson(string json, string fileName)
        {
            // Created here because ResetCacheDir runs only when a newer online version replaces a
            // saved list.
            if (!Directory.Exists(cacheDir))
            {
                Directory.CreateDirectory(cacheDir);
            }

            string path = Path.Combine(cacheDir, fileName);
            try
            {
                File.WriteAllText(path, json);
            }
            catch (System.Exception e)
            {
                Debug.LogException(e);
            }
        }
    }

}
