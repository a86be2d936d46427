/// <summary>
/// Quest card progress: cells of a card are revealed one after another, and a card is revealed
/// when all its cells are. Saved in EncPlayerPrefs as "QuestCells_{cardId}" = revealed cell count.
/// Cards are split evenly over the tables in id order (8 cards, 2 tables: 1-4 table 0, 5-8 table 1).
/// </summary>
public static class cQuestData
{
	/// <summary>
	/// The first card of the table that is not revealed yet, or -1.
	/// </summary>
	public static int GetCurrentCardInProgressId(int table)
	{
		mQuestCard[] cards = gEconomy.questCards;
		if (cards == null) return -1;

		int best = -1;
		foreach (mQuestCard card in cards)
		{
			if (GetCardTable(card.id) != table || IsCardRevealed(card.id)) continue;
			if (best == -1 || card.id < best) best = card.id;
		}
		return best;
	}

	public static int GetUnlockedCellsCount(int cardId)
	{
		if (cardId <= 0) return 0;
		return EncPlayerPrefs.GetInt(Key(cardId), 0);
	}

	public static bool IsCardRevealed(int cardId)
	{
		int cells = GetCellsCount(cardId);
		return cells > 0 && GetUnlockedCellsCount(cardId) >= cells;
	}

	public static void RevealNextCell(int cardId)
	{
		int cells = GetCellsCount(cardId);
		int unlocked = GetUnlockedCellsCount(cardId);
		if (unlocked >= cells) return;
		EncPlayerPrefs.SetInt(Key(cardId), unlocked + 1);
	}

	private static string Key(int cardId)
	{
		return "QuestCells_" + cardId;
	}

	private static int GetCellsCount(int cardId)
	{
		mQuestCard[] cards = gEconomy.questCards;
		if (cards == null) return 0;
		foreach (mQuestCard card in cards)
		{
			if (card.id == cardId) return card.cellsList == null ? 0 : card.cellsList.Length;
		}
		return 0;
	}

	private static int GetCardTable(int cardId)
	{
		int cardsPerTable = gEconomy.questCards.Length / gEconomy.prizesPerTable.Length;
		return (cardId - 1) / cardsPerTable;
	}
}
