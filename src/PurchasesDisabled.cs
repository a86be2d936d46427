/// <summary>
/// Delegate for Purchase disabled event
/// </summary>
public delegate void PurchasesDisabled();
