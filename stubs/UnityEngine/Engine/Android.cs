// Stand-in for UnityEngine's AndroidJavaClass and AndroidJavaObject (no Java VM here): they answer as the device
// would, and the device is a phone in the normal UI mode, with a touchscreen and no TV or PC feature. AnswerTv and
// AnswerPc are not Unity API: they make the device a TV (television UI mode) or a PC (Chromebook). The setting
// ZALVEVEX_DEVICE=tv or chromebook turns one on from the start; a test may set them itself.
using System;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		private static readonly string[] s_features = { "android.hardware.touchscreen", "android.hardware.telephony" };
		public static bool AnswerTv = IsDevice("tv"), AnswerPc = IsDevice("chromebook");
		private readonly string _class;
		private readonly object _value;

		public AndroidJavaObject(string className, params object[] args) { _class = className; }
		private AndroidJavaObject(string className, object value) { _class = className; _value = value; }

		public void Dispose() { }

		public T GetStatic<T>(string fieldName)
		{
			switch (_class + "." + fieldName)
			{
				case "com.unity3d.player.UnityPlayer.currentActivity": return As<T>(new AndroidJavaObject("android.app.Activity"));
				case "android.content.Context.UI_MODE_SERVICE": return As<T>("uimode");
				case "android.content.res.Configuration.UI_MODE_TYPE_NORMAL": return As<T>(1);
				case "android.content.res.Configuration.UI_MODE_TYPE_TELEVISION": return As<T>(4);
			}
			throw new InvalidOperationException("java.lang.NoSuchFieldError: " + _class + "." + fieldName);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			var arg = args.Select(a => a is AndroidJavaObject ? ((AndroidJavaObject)a)._value : a).FirstOrDefault();
			switch (_class + "." + methodName)
			{
				case "android.app.Activity.getSystemService":
					return As<T>((string)arg == "uimode" ? new AndroidJavaObject("android.app.UiModeManager") : null);
				case "android.app.Activity.getPackageManager": return As<T>(new AndroidJavaObject("android.content.pm.PackageManager"));
				case "android.app.UiModeManager.getCurrentModeType": return As<T>(AnswerTv ? 4 : 1);
				case "android.content.pm.PackageManager.hasSystemFeature": return As<T>(s_features.Contains((string)arg) || AnswerPc && (string)arg == "android.hardware.type.pc");
			}
			throw new InvalidOperationException("java.lang.NoSuchMethodError: " + _class + "." + methodName);
		}

		private static bool IsDevice(string name)
		{
			return string.Equals(Environment.GetEnvironmentVariable("ZALVEVEX_DEVICE"), name, StringComparison.OrdinalIgnoreCase);
		}

		// A Java string or number asked for as an object comes wrapped, as through JNI.
		private static T As<T>(object value)
		{
			if (typeof(T) == typeof(AndroidJavaObject) && value != null && !(value is AndroidJavaObject))
				value = new AndroidJavaObject(value.GetType() == typeof(string) ? "java.lang.String" : "java.lang.Number", value);
			return (T)value;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
