/// <summary>
/// Delegate for purchase canceled event
/// </summary>
public delegate void PurchaseCanceled();
