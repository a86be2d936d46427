/// <summary>
/// The prize the prize dropper gives next. Picked at random for the current table until set; a
/// table change picks a new one.
/// </summary>
public static class cNextBarPrize
{
	private static bool isSet;
	private static int prizeTable;
	private static mNextPrize next;

	public static mNextPrize GetNextPrize()
	{
		int table = cMasterPrefs.Instance.TableId;
		if (!isSet || prizeTable != table)
		{
			SetNext(table, RandomPrize(table));
		}
		return next;
	}

	/// <summary>
	/// The next prize becomes the prize cPool says is needed; unchanged when none is needed.
	/// </summary>
	public static void ChangeNextToNeeded()
	{
		if (!cPool.IsNeededPrizeAvailable()) return;
		mPoolPrize needed = cPool.GetNeededPrize();

		mNextPrize p = new mNextPrize();
		p.prizeId = needed.id;
		p.prizeColor = needed.color;
		SetNext(cMasterPrefs.Instance.TableId, p);
	}

	/// <summary>
	/// A new random prize (id and colour), different from the current one.
	/// </summary>
	public static void ChangeNextToRandomOnBuy()
	{
		int table = cMasterPrefs.Instance.TableId;
		mNextPrize current = GetNextPrize();
		int combos = PrizeCount(table) * 3;
		int currentIndex = (current.prizeId - 1) * 3 + current.prizeColor;

		// Uniform over every (prize, colour) except the current one.
		int index = UnityEngine.Random.Range(0, combos - 1);
		if (index >= currentIndex) index++;

		mNextPrize p = new mNextPrize();
		p.prizeId = index / 3 + 1;
		p.prizeColor = index % 3;
		SetNext(table, p);
	}

	private static void SetNext(int table, mNextPrize p)
	{
		next = p;
		prizeTable = table;
		isSet = true;
	}

	private static mNextPrize RandomPrize(int table)
	{
		mNextPrize p = new mNextPrize();
		int count = PrizeCount(table);
		p.prizeId = count > 0 ? UnityEngine.Random.Range(1, count + 1) : 1;
		p.prizeColor = UnityEngine.Random.Range(0, 3);
		return p;
	}

	public static int PrizeCount(int table)
	{
		int[] perTable = gEconomy.prizesPerTable;
		if (perTable == null || table < 0 || table >= perTable.Length) return 0;
		return perTable[table];
	}
}
