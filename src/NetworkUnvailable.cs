/// <summary>
/// Delegate for Network Unavailiable event
/// </summary>
public delegate void NetworkUnvailable();
