// Stand-in for the GameAnalytics SDK: records each event it is sent, as a readable line, and logs it.
using System.Collections.Generic;
using System.Globalization;

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        /// <summary>Every event sent, in order: "design:&lt;id&gt;", "design:&lt;id&gt;=&lt;value&gt;" or
        /// "business:&lt;currency&gt;:&lt;amount&gt;:&lt;itemType&gt;:&lt;itemId&gt;".</summary>
        public static List<string> events = new List<string>();

        public static void NewDesignEvent(string eventName)
        {
            Record("design:" + eventName);
        }

        public static void NewDesignEvent(string eventName, float eventValue)
        {
            Record("design:" + eventName + "=" + eventValue.ToString(CultureInfo.InvariantCulture));
        }

        public static void NewBusinessEventGooglePlay(string currency, int amount, string itemType, string itemId, string cartType, string receipt, string signature)
        {
            Record("business:" + currency + ":" + amount.ToString(CultureInfo.InvariantCulture) + ":" + itemType + ":" + itemId);
        }

        static void Record(string line)
        {
            events.Add(line);
            UnityEngine.Debug.Log("[GameAnalytics] " + line);
        }
    }
}
