using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fills gEconomy from the economy data file (Resources/economy.txt, JSON).
/// </summary>
/// <remarks>
/// Row formats, one JSON array a row:
///   general_settings: object with the mGeneralSettings field names as keys
///   research_speedups: 11 rows, index = level being researched: [researchTime (s), dollars, instantCost]
///   levels: row index = player level, row 0 a placeholder:
///     [exp, specialSpawnProbability, coinRegenOffline, coinRegenLimit, PrizeDropRate]
///   chips (10 ids), karmas (10 ids), specials (4 ids): per id an array of 11 rows, levels 0..10:
///     chip:    [spawnRate, quality, prize1, prize2, prize3, prize1Color, prize2Color, prize3Color, prize1Count, prize2Count, prize3Count, value1, value2]
///     karma:   [prize1, prize2, prize3, prize1Color, prize2Color, prize3Color, prize1Count, prize2Count, prize3Count, value1, value2, value3]
///     special: [unlockLevel, prize1, prize2, prize3, prize1Color, prize2Color, prize3Color, prize1Count, prize2Count, prize3Count, value1, value2, researchDollars]
///     colours are one-letter strings: "y" yellow, "b" blue, "r" red
///   quest_cards: [id, cell1, cell2, cell3], a cell being [prizeId, prizeColor (0,1,2), quantity]
/// </remarks>
public static class cSettingsLoader
{
	public static void LoadEconomy(TextAsset economyData)
	{
		Dictionary<string, object> json = cUtils.GetResponseDict(economyData.text);
		gEconomy.generalSettings = ParseGeneralSettings((Dictionary<string, object>)json["general_settings"]);
		gEconomy.researchSpeedups = ParseRows(json["research_speedups"], ParseSpeedup);
		gEconomy.levels = ParseRows(json["levels"], ParseLevel);
		gEconomy.chips = ParseRows(json["chips"], rows => ParseRows(rows, ParseChip));
		gEconomy.karmas = ParseRows(json["karmas"], rows => ParseRows(rows, ParseKarma));
		gEconomy.specials = ParseRows(json["specials"], rows => ParseRows(rows, ParseSpecial));
		gEconomy.questCards = ParseRows(json["quest_cards"], ParseQuestCard);
	}

	private static T[] ParseRows<T>(object rows, Func<List<object>, T> parseRow)
	{
		List<object> list = (List<object>)rows;
		T[] parsed = new T[list.Count];
		for (int i = 0; i < list.Count; i++)
		{
			parsed[i] = parseRow((List<object>)list[i]);
		}
		return parsed;
	}

	private static mGeneralSettings ParseGeneralSettings(Dictionary<string, object> d)
	{
		mGeneralSettings s = new mGeneralSettings();
		s.defaultCoins = Convert.ToInt32(d["defaultCoins"]);
		s.defaultDollars = Convert.ToInt32(d["defaultDollars"]);
		s.maxKarma = Convert.ToInt32(d["maxKarma"]);
		s.midKarma = Convert.ToInt32(d["midKarma"]);
		s.minKarma = Convert.ToInt32(d["minKarma"]);
		s.coinsToXP = Convert.ToInt32(d["coinsToXP"]);
		s.specialToXP = Convert.ToInt32(d["specialToXP"]);
		return s;
	}

	private static mResearchSpeedup ParseSpeedup(List<object> r)
	{
		mResearchSpeedup s = new mResearchSpeedup();
		s.researchTime = Convert.ToInt32(r[0]);
		s.dollars = Convert.ToInt32(r[1]);
		s.instantCost = Convert.ToInt32(r[2]);
		return s;
	}

	private static mLevel ParseLevel(List<object> r)
	{
		mLevel l = new mLevel();
		l.exp = Convert.ToInt32(r[0]);
		l.specialSpawnProbability = Convert.ToSingle(r[1]);
		l.coinRegenOffline = Convert.ToInt32(r[2]);
		l.coinRegenLimit = Convert.ToInt32(r[3]);
		l.PrizeDropRate = Convert.ToInt32(r[4]);
		return l;
	}

	private static mUpgradeChip ParseChip(List<object> r)
	{
		mUpgradeChip c = new mUpgradeChip();
		c.spawnRate = Convert.ToSingle(r[0]);
		c.quality = Convert.ToInt32(r[1]);
		c.prize1 = Convert.ToInt32(r[2]);
		c.prize2 = Convert.ToInt32(r[3]);
		c.prize3 = Convert.ToInt32(r[4]);
		c.prize1Color = Convert.ToChar(r[5]);
		c.prize2Color = Convert.ToChar(r[6]);
		c.prize3Color = Convert.ToChar(r[7]);
		c.prize1Count = Convert.ToInt32(r[8]);
		c.prize2Count = Convert.ToInt32(r[9]);
		c.prize3Count = Convert.ToInt32(r[10]);
		c.value1 = Convert.ToSingle(r[11]);
		c.value2 = Convert.ToSingle(r[12]);
		return c;
	}

	private static mUpgradeKarma ParseKarma(List<object> r)
	{
		mUpgradeKarma k = new mUpgradeKarma();
		k.prize1 = Convert.ToInt32(r[0]);
		k.prize2 = Convert.ToInt32(r[1]);
		k.prize3 = Convert.ToInt32(r[2]);
		k.prize1Color = Convert.ToChar(r[3]);
		k.prize2Color = Convert.ToChar(r[4]);
		k.prize3Color = Convert.ToChar(r[5]);
		k.prize1Count = Convert.ToInt32(r[6]);
		k.prize2Count = Convert.ToInt32(r[7]);
		k.prize3Count = Convert.ToInt32(r[8]);
		k.value1 = Convert.ToSingle(r[9]);
		k.value2 = Convert.ToSingle(r[10]);
		k.value3 = Convert.ToSingle(r[11]);
		return k;
	}

	private static mUpgradeSpecial ParseSpecial(List<object> r)
	{
		mUpgradeSpecial s = new mUpgradeSpecial();
		s.unlockLevel = Convert.ToInt32(r[0]);
		s.prize1 = Convert.ToInt32(r[1]);
		s.prize2 = Convert.ToInt32(r[2]);
		s.prize3 = Convert.ToInt32(r[3]);
		s.prize1Color = Convert.ToChar(r[4]);
		s.prize2Color = Convert.ToChar(r[5]);
		s.prize3Color = Convert.ToChar(r[6]);
		s.prize1Count = Convert.ToInt32(r[7]);
		s.prize2Count = Convert.ToInt32(r[8]);
		s.prize3Count = Convert.ToInt32(r[9]);
		s.value1 = Convert.ToSingle(r[10]);
		s.value2 = Convert.ToSingle(r[11]);
		s.researchDollars = Convert.ToInt32(r[12]);
		return s;
	}

	private static mQuestCard ParseQuestCard(List<object> r)
	{
		mQuestCard card = new mQuestCard();
		card.id = Convert.ToInt32(r[0]);
		card.cellsList = new mQuestCell[r.Count - 1];
		for (int i = 1; i < r.Count; i++)
		{
			List<object> c = (List<object>)r[i];
			mQuestCell cell = new mQuestCell();
			cell.prizeId = Convert.ToInt32(c[0]);
			cell.prizeColor = Convert.ToInt32(c[1]);
			cell.quantity = Convert.ToInt32(c[2]);
			card.cellsList[i - 1] = cell;
		}
		return card;
	}
}
