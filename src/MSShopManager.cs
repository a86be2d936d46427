/// <summary>
/// The billing front: picks the platform's store and passes its answers to the listeners.
/// </summary>
public static class MSShopManager
{
	public static NetworkUnvailable networkUnavailableListeners;
	public static PurchasesDisabled purchasesDisabledListeners;
	public static PurchaseSuccess purchaseSuccessListeners;
	public static PurchaseFailed purchaseFailedListeners;
	public static PurchaseCanceled purchaseCanceledListeners;

	static MSShopProcInterface store;

	public static void InitializeIOS(string[] productIds) { Initialize(new StoreStandIn("iOS", productIds)); }
	public static void InitializeGoogle(string publicKey) { Initialize(new StoreStandIn("Google", null)); }
	public static void InitializeAmazon(string[] productIds) { Initialize(new StoreStandIn("Amazon", productIds)); }
	public static void InitializeWP8() { Initialize(new StoreStandIn("WP8", null)); }
	public static void InitializeWindows(string[] productIds) { Initialize(new StoreStandIn("WindowsUniversal", productIds)); }

	static void Initialize(MSShopProcInterface platformStore)
	{
		store = platformStore;
	}

	public static void StartPurchase(string productId)
	{
		if (!cUtils.IsNetWorkAvailable())
		{
			if (networkUnavailableListeners != null) networkUnavailableListeners();
		}
		else if (!store.ArePurchasesEnabled())
		{
			if (purchasesDisabledListeners != null) purchasesDisabledListeners();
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
