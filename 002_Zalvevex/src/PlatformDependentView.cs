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
        /// Only objects marked Android stay active; iOS-marked ones are always disabled, whatever
        /// the running platform.
        /// </summary>
        void Awake()
        {
            gameObject.SetActive(platform == Platform.Android);
        }
    }
}
