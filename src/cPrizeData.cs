using System.Collections.Generic;

/// <summary>
/// Owned prizes per table, kept in cMasterPrefs' prize tables. Colours 0, 1, 2 = yellow, blue, red.
/// </summary>
public static class cPrizeData
{
	public static void AddPrize(int table, int prizeId, int color)
	{
		if (prizeId <= 0 || color < 0 || color > 2) return;
		mPrizeSet p = GetSet(table, prizeId);
		SetCount(p, color, GetCount(p, color) + 1);
		cMasterPrefs.Instance.SaveTablePrizes(table);
	}

	/// <summary>
	/// Takes prize1 in colour 0, prize2 in colour 1 and prize3 in colour 2, never below 0.
	/// </summary>
	public static void ConsumePrizeWithRecipe(int table, mRecipe recipe)
	{
		Consume(table, recipe.prize1, 0, recipe.prize1Count);
		Consume(table, recipe.prize2, 1, recipe.prize2Count);
		Consume(table, recipe.prize3, 2, recipe.prize3Count);
		cMasterPrefs.Instance.SaveTablePrizes(table);
	}

	public static int GetCountForPrizeWithColor(int table, int prizeId, int color)
	{
		mPrizeSet p;
		if (cMasterPrefs.Instance.GetTablePrizes(table).TryGetValue(prizeId, out p))
		{
			return GetCount(p, color);
		}
		return 0;
	}

	/// <summary>
	/// True when the prize is needed by the quest card in progress of the current table.
	/// </summary>
	public static bool IsImportantPrize(int table, int prizeId, int color)
	{
		if (table != cMasterPrefs.Instance.TableId) return false;
		return cPool.IsPrizeNeeded(prizeId, color);
	}

	private static void Consume(int table, int prizeId, int color, int count)
	{
		if (count <= 0 || prizeId <= 0) return;
		mPrizeSet p = GetSet(table, prizeId);
		int left = GetCount(p, color) - count;
		SetCount(p, color, left < 0 ? 0 : left);
	}

	private static mPrizeSet GetSet(int table, int prizeId)
	{
		Dictionary<int, mPrizeSet> prizes = cMasterPrefs.Instance.GetTablePrizes(table);
		mPrizeSet p;
		if (!prizes.TryGetValue(prizeId, out p))
		{
			p = new mPrizeSet();
			prizes[prizeId] = p;
		}
		return p;
	}

	private static int GetCount(mPrizeSet p, int color)
	{
		switch (color)
		{
			case 0: return p.yellowCount;
			case 1: return p.blueCount;
			case 2: return p.redCount;
			default: return 0;
		}
	}

	private static void SetCount(mPrizeSet p, int color, int count)
	{
		switch (color)
		{
			case 0: p.yellowCount = count; break;
			case 1: p.blueCount = count; break;
			case 2: p.redCount = count; break;
		}
	}
}
