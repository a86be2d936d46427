using System.Collections.Generic;

/// <summary>
/// The prizes still needed by the current table's quest card in progress: one entry per
/// unrevealed prize cell (prize id, colour, quantity). The queries rebuild it, so it follows
/// revealed cells and table changes.
/// </summary>
public static class cPool
{
	public static List<mPoolPrize> pool = new List<mPoolPrize>();

	public static void Initialize()
	{
		pool = new List<mPoolPrize>();

		int cardId = cQuestData.GetCurrentCardInProgressId(cMasterPrefs.Instance.TableId);
		if (cardId <= 0 || gEconomy.questCards == null) return;

		foreach (mQuestCard card in gEconomy.questCards)
		{
			if (card.id != cardId || card.cellsList == null) continue;

			// Cells are revealed in order, so the unrevealed ones are those after the unlocked count.
			for (int i = cQuestData.GetUnlockedCellsCount(cardId); i < card.cellsList.Length; i++)
			{
				mQuestCell cell = card.cellsList[i];
				if (cell.prizeId <= 0) continue;

				mPoolPrize p = new mPoolPrize();
				p.id = cell.prizeId;
				p.color = cell.prizeColor;
				p.requiredCount = cell.quantity;
				pool.Add(p);
			}
			break;
		}
	}

	/// <summary>
	/// Rebuilds the pool; true when the player owns fewer than required of some pool prize.
	/// </summary>
	public static bool IsNeededPrizeAvailable()
	{
		Initialize();
		foreach (mPoolPrize p in pool)
		{
			if (IsShort(p)) return true;
		}
		return false;
	}

	/// <summary>
	/// Rebuilds the pool; true when it holds this prize and colour and the player owns fewer than required.
	/// </summary>
	public static bool IsPrizeNeeded(int prizeId, int color)
	{
		Initialize();
		foreach (mPoolPrize p in pool)
		{
			if (p.id == prizeId && p.color == color && IsShort(p)) return true;
		}
		return false;
	}

	/// <summary>
	/// Rebuilds the pool; the first pool prize the player is short of (cell order), or default (id 0)
	/// when none.
	/// </summary>
	public static mPoolPrize GetNeededPrize()
	{
		Initialize();
		foreach (mPoolPrize p in pool)
		{
			if (IsShort(p)) return p;
		}
		return default(mPoolPrize);
	}

	private static bool IsShort(mPoolPrize p)
	{
		return cPrizeData.GetCountForPrizeWithColor(cMasterPrefs.Instance.TableId, p.id, p.color) < p.requiredCount;
	}
}
