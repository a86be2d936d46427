/// <summary>
/// One item of a shop bundle: what it gives and how much.
/// </summary>
public class mBundleItems
{
	public enum ItemType
	{
		none,
		bucks,
		goldBars,
		potion,
		spinToken
	}

	public ItemType itemType;
	public int value;
}
