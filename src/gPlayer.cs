/// <summary>
/// Static holder for the player's data, extended data and stored prizes.
/// </summary>
public static class gPlayer
{
    #region Public Variables

    public static mPlayer data;
    public static mPlayerExt dataExt;
    public static mPlayerExt2 dataExt2;
    public static mStoredPrizes storedPrizes;

    #endregion
}
