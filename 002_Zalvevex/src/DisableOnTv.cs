/*
 * Deactivates its game object in Awake if the shared core state marks the device as a TV.
 */
using UnityEngine;

namespace Zalvevex
{
    public class DisableOnTv : MonoBehaviour
    {
        private void Awake()
        {
            if (Contexts.sharedInstance.core.isTvDevice)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
