/// <summary>
/// Quest card helpers used by the shop's cell purchase and the prize sprites.
/// </summary>
public static class cQuestCard
{
	/// <summary>
	/// The table whose card a purchased cell goes to.
	/// </summary>
	public static int cardsTableId;
	public static bool isCellPurchased;

	public static string GetPrizeSpriteName(int table, int prizeId, int color)
	{
		return "prize_t" + table + "_" + prizeId + "_" + color;
	}

	/// <summary>
	/// Reveals the next cell of the table's card in progress, if there is one.
	/// </summary>
	public static void RevealCell(int tableId)
	{
		int cardId = cQuestData.GetCurrentCardInProgressId(tableId);
		if (cardId > 0)
		{
			cQuestData.RevealNextCell(cardId);
		}
	}
}
