/*
 * Cloud file provider in which saving and loading do nothing, neither event is raised, and the
 * timeout and download checks always return false.
 */
using System;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex.Common
{
    public class TvOSCloudFileProvider : ICloudFileProvider
    {
        [Inject] private readonly IStorageService _storage = default;

        /// <summary>
        /// Each event starts with an empty handler, so it can be invoked without a null check.
        /// </summary>
        public event Action OnCloudSaved = () => { };
        public event Action<string> OnCloudLoaded = (json) => { };

        public bool IsTimeout() {
            return false;
        }

        public bool IsDownloaded() {
            return false;
        }

        public void Save(string contents)
        {
            return;
        }

        public void Load() {
            return;
        }
    }
}
