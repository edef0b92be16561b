/*
 * Asks Android through JNI whether the UI mode manager's current mode type equals the television
 * mode type, and whether the package manager reports the pc hardware feature. It writes the
 * answers to the shared core flags isTvDevice and isChromebook.
 */
using UnityEngine;

namespace Zalvevex
{
    public class AndroidTVDetector : ITVDetector
    {
        public void CheckIsTV()
        {
            AndroidJavaClass unity_player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject cunrent_activity = unity_player.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass context_class = new AndroidJavaClass("android.content.Context");
            AndroidJavaObject ui_service = context_class.GetStatic<AndroidJavaObject>("UI_MODE_SERVICE");
            AndroidJavaObject ui_mode_manager = cunrent_activity.Call<AndroidJavaObject>("getSystemService", ui_service);
            int mode = ui_mode_manager.Call<int>("getCurrentModeType");
            AndroidJavaClass configuration = new AndroidJavaClass("android.content.res.Configuration");
            int tv_mode = configuration.GetStatic<int>("UI_MODE_TYPE_TELEVISION");
            Contexts.sharedInstance.core.isTvDevice = (tv_mode == mode);

            Debug.Log("GETTING PACKAGE MANAGER");
            AndroidJavaObject package_manager = cunrent_activity.Call<AndroidJavaObject>("getPackageManager");
            Debug.Log("CHECKING FOR CHROMEBOOK");
            bool isChromebook = package_manager.Call<bool>("hasSystemFeature", "android.hardware.type.pc");
            Debug.Log("IS CHROMEBOOK = " + isChromebook);

            Contexts.sharedInstance.core.isChromebook = isChromebook;
            // OR-ing instead of assigning makes a device with the pc feature count as a TV too,
            // while keeping a true television result. This must come after the mode check sets
            // isTvDevice.
            Contexts.sharedInstance.core.isTvDevice |= isChromebook;
        }
    }
}
