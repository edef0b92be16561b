using System;

namespace Zalvevex.Common
{
    /// <summary>
    /// Keeps the save file in the platform's cloud; Load answers through OnCloudLoaded.
    /// </summary>
    public interface ICloudFileProvider
    {
        event Action OnCloudSaved;
        event Action<string> OnCloudLoaded;

        bool IsTimeout();
        bool IsDownloaded();
        void Save(string contents);
        void Load();
    }
}
