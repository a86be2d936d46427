// Stand-in for the Unity engine: Unity Analytics custom events, recorded for tests.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        /// <summary>Each event with a copy of its data (empty for null).</summary>
        public static List<KeyValuePair<string, IDictionary<string, object>>> events = new List<KeyValuePair<string, IDictionary<string, object>>>();

        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            var data = eventData == null ? new Dictionary<string, object>() : new Dictionary<string, object>(eventData);
            events.Add(new KeyValuePair<string, IDictionary<string, object>>(customEventName, data));
            string fields = string.Join(", ", data.Select(kv => kv.Key + "=" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
            Debug.Log("[UnityAnalytics] " + customEventName + " {" + fields + "}");
        }
    }
}
