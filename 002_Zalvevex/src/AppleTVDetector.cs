/*
 * Marks the device as a TV by setting the shared isTvDevice flag unconditionally.
 */
using UnityEngine;

namespace Zalvevex
{
    public class AppleTVDetector : ITVDetector
    {

        public void CheckIsTV()
        {
            Contexts.sharedInstance.core.isTvDevice = true;
        }
    }
}
