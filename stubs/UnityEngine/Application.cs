// Stand-in for UnityEngine's Application, RuntimePlatform and Debug (Unity is not served by a registry here).
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
		LinuxPlayer = 13, LinuxEditor = 16, tvOS = 31
	}

	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		// Every Debug message, as Unity raises it; the host and tests watch it for errors.
		public static event LogCallback logMessageReceived;

		internal static void Write(string message, LogType type)
		{
			Console.WriteLine(message);
			if (logMessageReceived != null) logMessageReceived(message, "", type);
		}

		// The host or a test says which device this is; by default the desktop player of this machine.
		public static RuntimePlatform platform { get; set; } =
			RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? RuntimePlatform.WindowsPlayer
			: RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
		public static string identifier { get; set; } = "";
		public static int targetFrameRate { get; set; } = -1;

		// ZALVEVEX_DATA if set, else ~/.zalvevex; read on every call, and made if missing.
		public static string persistentDataPath
		{
			get
			{
				var path = Environment.GetEnvironmentVariable("ZALVEVEX_DATA");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".zalvevex");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		// Not Unity API: the last URL given to OpenURL, for tests.
		public static string lastOpenedURL { get; internal set; }

		public static void OpenURL(string url)
		{
			lastOpenedURL = url;
			Debug.Log("OpenURL: " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Application.Write("" + message, LogType.Log); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Application.Write("Warning: " + message, LogType.Warning); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Application.Write("Error: " + message, LogType.Error); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception exception) { Application.Write("Exception: " + exception, LogType.Exception); }
		public static void LogException(Exception exception, Object context) { LogException(exception); }
		public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
		public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
		public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
	}
}
