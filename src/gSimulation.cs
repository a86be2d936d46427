/// <summary>
/// Run-time state of the current session: platform, tap dropping, shot limiter and coin regen.
/// </summary>
public static class gSimulation
{
	public enum Platform
	{
		iOS,
		Google,
		Amazon,
		WP8,
		WindowsUniversal
	}

	public static Platform platform = Platform.Google;
	public static string googleKey = string.Empty;

	public static mBundleItems[] bundleItemsInBuyQueue;

	public static int coinsDroppedPerSession;
	public static int currentTier;

	// Where a tapped coin is dropped, in world units.
	public static float dropY = 1.2f;
	public static float dropThumbOffsetY = 0.3f;
	public static float dropMaxZ = -1f;
	public static float dropZAllowedOffset = 0.5f;
	public static float dropMinZ = -3f;
	public static float dropMinX = -2f;
	public static float dropMaxX = 2f;
	public static float dropThumbOffset = 0.5f;
	public static float dropVelcotityY = -2f;

	public static bool isMenuOpened;
	public static bool isMenuRedirected;

	// Shot limiter: taps available now, refilled one per limiterRefillPeriod seconds.
	public static int limiterCount;
	public static ShotLimiterMode limiterMode;
	public static int limiterMax = 5;
	public static float limiterRefillPeriod = 0.4f;
	public static float limiterLastUpdateStamp;

	// Coin regen countdown in seconds (see cData.DecRegenTimer).
	public static int regenTimer;
	public static float regenTimerLastUpdateStamp;
	public static int regenPeriod = 30;

	public static float xpMuteStamp;

	// Table coin count that brings the zombies.
	public static int zombieTrigger = 200;
}
