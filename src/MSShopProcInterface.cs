using UnityEngine;

/// <summary>
/// Platform billing interface; results come back through the purchase delegates below.
/// </summary>
public interface MSShopProcInterface
{
    /// <summary>
    /// Check if billing supported and user logged in to the proper account.
    /// </summary>
    /// <returns></returns>
    bool ArePurchasesEnabled();

    /// <summary>
    /// Start purchasing the specified product id.
    /// </summary>
    /// <param name="productId">Product identifier.</param>
    void StartPurchase(string productId);

    /// <summary>
    /// Fetches store details for the given product ids; failure is reported with
    /// ERROR_QUERY_FAILED.
    /// </summary>
    void QueryProducts(string[] productIds);
}

/// <summary>
/// MSShop transaction result.
/// </summary>
public struct MSShopTranResult {

    public const int ERROR_PURCHASE_FAILED = 1;
    public const int ERROR_QUERY_FAILED = 2;
    public const int ERROR_GOOGLE_BILLING = 3;

    public string productId;
    public string errorMessage;
    public int errorCode;
}

public delegate void PurchaseFailed(MSShopTranResult result);
