/// <summary>
/// Totals collected by cStats during automated play.
/// </summary>
public class mStats
{
	public int coinsDropped;
	public int coinsBanked;
	public int coinsGuttered;
	public int bonusCoinsBanked;
	public int partyBucks;
	public int sessionCount;

	public float netOfflinePeriod;
	public float netSessionLength;
	public float lastSessionStart;
}
