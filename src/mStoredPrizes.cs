using System.Collections.Generic;

/// <summary>
/// Prizes read from the old (pre-master) prefs by cPlayerPrefs.
/// Key = table * 1000 + prizeId * 10 + color (color 0, 1, 2 = yellow, blue, red).
/// </summary>
public class mStoredPrizes
{
	public Dictionary<int, mPrizeStored> prizes = new Dictionary<int, mPrizeStored>();
}
