/// <summary>
/// The prize shown as the next one on the prize dropper bar.
/// </summary>
public struct mNextPrize
{
	public int prizeId;
	public int prizeColor;
}
