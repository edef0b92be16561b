/*
 * Declares the operations an analytics provider offers: starting and ending a session, adding
 * events as key-value data with optional callbacks, and uploading events.
 */
using UnityEngine;
using System.Collections.Generic;
using TD;

namespace Zalvevex.Analytics.TreasureData
{
    public interface ITDProvider
    {
        void StartSession();
        void EndSession();
        void UploadEvents();
        void AddEvent(string key, object value, TdCommons.OnSuccess onSuccess, TdCommons.OnError onError);
        void AddEvent(Dictionary<string, object> ev, TdCommons.OnSuccess onSuccess, TdCommons.OnError onError);
        /// <summary>
        /// Same dictionary form as the overload above, but without success or error callbacks.
        /// </summary>
        void AddEvent(Dictionary<string, object> ev);
    }
}
