/// <summary>
/// Owned count of one prize id, per colour.
/// </summary>
public class mPrizeSet
{
	public int yellowCount;
	public int blueCount;
	public int redCount;
}
