/// <summary>
/// Wraps GameAnalytics calls so callers pass plain strings and numbers. The string overloads of
/// LogGADesignEvent join their parts with colons into one event id, and an int argument is sent as
/// the event's numeric value, not as part of the id. For example, ("PlayArea:End", "3",
/// "Bank_Rate", 75) gives the id "PlayArea:End:3:Bank_Rate" with value 75.
/// </summary>
public static class cAnalytics
{
	public static void LogGABusinessEvent(string evt, string productId, int price, string currency, string receipt, string signature) {
		// Arguments are reordered for the SDK: evt goes in the item-type slot, productId is the
		// item id, and the cart type is empty.
		GameAnalyticsSDK.GameAnalytics.NewBusinessEventGooglePlay(currency, price, evt, productId, string.Empty, receipt, signature);
	}

	public static void LogGADesignEvent(string evt) {
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent(evt);
	}

	public static void LogGADesignEvent(string evt, string param) {
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent(evt + ":" + param);
	}

	public static void LogGADesignEvent(string evt, string param1, string param2) {
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent(evt + ":" + param1 + ":" + param2);
	}

	public static void LogGADesignEvent(string evt, string param1, int param2) {
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent(evt + ":" + param1, param2);
	}

	public static void LogGADesignEvent(string evt, int param) {
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent(evt, param);
	}

	public static void LogGADesignEvent(string evt, string param1, string param2, int param3) {
		GameAnalyticsSDK.GameAnalytics.NewDesignEvent(evt + ":" + param1 + ":" + param2, param3);
	}

	public static void LogTimedEvent(string evt) {
	}

	public static void EndTimedEvent(string evt) {
	}
}
