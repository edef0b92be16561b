using UnityEngine;

namespace Zalvevex.GUI
{
    /// <summary>
    /// Matches the notched iPhones (iPhone X and later), whose screens are more than twice as long
    /// as wide. Their canvas gets a taller reference, and content sits below the 88-unit notch.
    /// </summary>
    public class iPhoneXChecker : IDisplayChecker
    {
        public Vector2 sizeDelta
        {
            get { return new Vector2(0f, -88f); }
        }

        public Vector2 refResolution
        {
            get { return new Vector2(750, 1624); }
        }

        public Vector3 posModifier
        {
            get { return new Vector3(0f, -44f, 0f); }
        }

        public bool Check()
        {
            if (Application.platform != RuntimePlatform.IPhonePlayer)
                return false;

            var longSide = (float)Mathf.Max(Screen.width, Screen.height);
            var shortSide = (float)Mathf.Min(Screen.width, Screen.height);
            return longSide > 2f * shortSide;
        }
    }
}
