using UnityEngine;

namespace Zalvevex
{
    public class PlatformDependentView : MonoBehaviour
    {
        public enum Platform
        {
            Android, 
            iOS
        }

        public Platform platform;
        
        /// <summary>
        /// Only objects marked for the running platform stay active: iOS on an iPhone, Android
        /// elsewhere.
        /// </summary>
        void Awake()
        {
            gameObject.SetActive(platform == (Application.platform == RuntimePlatform.IPhonePlayer ? Platform.iOS : Platform.Android));
        }
    }
}
