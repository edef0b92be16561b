/*
 * Detector that does nothing, leaving the shared TV and isChromebook flags as they already are.
 */
using UnityEngine;

namespace Zalvevex
{
    public class SimpleTVDetector : ITVDetector
    {
        public void CheckIsTV()
        { }
    }
}
