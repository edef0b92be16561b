using UnityEngine;

namespace Zalvevex.Common
{
    /// <summary>
    /// Game events with one parameter. No analytics backend is linked, so they go to the log.
    /// </summary>
    public class AnalyticsService
    {
        public void LogEvent(string eventName, string parameter, string value)
        {
            Debug.Log(string.Format("Analytics: {0} {1}={2}", eventName, parameter, value));
        }

        public void LogEvent(string eventName, string parameter, int value)
        {
            LogEvent(eventName, parameter, value.ToString());
        }
    }
}
