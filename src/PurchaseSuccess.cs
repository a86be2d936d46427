/// <summary>
/// Delegate for purchase success event
/// </summary>
public delegate void PurchaseSuccess(MSShopTranResult result, string receipt, string signature);
