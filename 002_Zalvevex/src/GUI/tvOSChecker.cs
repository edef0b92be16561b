/*
 * Display checker whose Check always passes. It supplies a fixed reference resolution of 800 by
 * 947, a size delta of -300 by -80 and a zero position modifier.
 */
using UnityEngine;

namespace Zalvevex.GUI
{
    public class tvOSChecker : IDisplayChecker
    {
        public Vector2 sizeDelta
        {
            get
            {
                return new Vector2(-300f, -80f);
            }
        }

        public Vector2 refResolution
        {
            get { return new Vector2(800, 947); }
        }
        public Vector3 posModifier
        {
            get { return new Vector3(0, 0, 0); }
        }

        public bool Check()
        {
            return true;
        }

    }
}
