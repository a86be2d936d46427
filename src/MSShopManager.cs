/// <summary>
/// The billing front: picks the platform's store and passes its answers to the listeners.
/// </summary>
public static class MSShopManager
{
	/// <summary>
	/// These are multicast delegates that callers add to; each stays null until something
	/// subscribes, hence the null check before every call.
	/// </summary>
	public static NetworkUnvailable networkUnavailableListeners;
	public static PurchasesDisabled purchasesDisabledListeners;
	public static PurchaseSuccess purchaseSuccessListeners;
	public static PurchaseFailed purchaseFailedListeners;
	public static PurchaseCanceled purchaseCanceledListeners;

	static MSShopProcInterface store;

	/// <summary>
	/// Each Initialize call replaces the current store, so StartPurchase uses the last one set; one
	/// of them must run before a purchase reaches the store check.
	/// </summary>
	public static void InitializeIOS(string[] productIds) { Initialize(new StoreStandIn("iOS")); }
	public static void InitializeGoogle(string publicKey) { Initialize(new StoreStandIn("Google")); }
	public static void InitializeAmazon(string[] productIds) { Initialize(new StoreStandIn("Amazon")); }
	public static void InitializeWP8() { Initialize(new StoreStandIn("WP8")); }
	public static void InitializeWindows(string[] productIds) { Initialize(new StoreStandIn("WindowsUniversal")); }

	static void Initialize(MSShopProcInterface platformStore)
	{
		store = platformStore;
	}

	public static void StartPurchase(string productId)
	{
		// With no network, only the network listeners hear of it, and the store is not asked.
		if (!cUtils.IsNetWorkAvailable())
		{
			if (networkUnavailableListeners != null) networkUnavailableListeners();
		}
		else if (!store.ArePurchasesEnabled())
		{
			// On iOS, disabled purchases go to their own listeners and no failure result is sent;
			// on other platforms, a failed purchase is reported with an error code.
			if (gSimulation.platform == gSimulation.Platform.iOS)
			{
				if (purchasesDisabledListeners != null) purchasesDisabledListeners();
				return;
			}
			// Elsewhere the store cannot sell: on Google billing is off or no account is signed in.
			MSShopTranResult result = new MSShopTranResult();
			result.productId = productId;
			// Google gets ERROR_GOOGLE_BILLING; every other platform gets ERROR_PURCHASE_FAILED.
			result.errorCode = gSimulation.platform == gSimulation.Platform.Google
				? MSShopTranResult.ERROR_GOOGLE_BILLING : MSShopTranResult.ERROR_PURCHASE_FAILED;
			OnPurchaseFailed(result);
		}
		else
		{
			store.StartPurchase(productId);
		}
	}

	public static void OnPurchaseSuccess(MSShopTranResult result, string receipt, string signature)
	{
		if (purchaseSuccessListeners != null) purchaseSuccessListeners(result, receipt, signature);
	}

	public static void OnPurchaseFailed(MSShopTranResult result)
	{
		if (purchaseFailedListeners != null) purchaseFailedListeners(result);
	}

	public static void OnPurchaseCanceled()
	{
		if (purchaseCanceledListeners != null) purchaseCanceledListeners();
	}
}
