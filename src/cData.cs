using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Game arithmetic over the saved player data (cMasterPrefs) and the economy (gEconomy).
/// </summary>
public static class cData
{
	#region Currencies

	public static int AddCoins(int n)
	{
		cMasterPrefs.Instance.Coins += n;
		return cMasterPrefs.Instance.Coins;
	}

	public static int SubCoins(int n)
	{
		cMasterPrefs.Instance.Coins -= n;
		return cMasterPrefs.Instance.Coins;
	}

	public static void AddDollars(int n)
	{
		cMasterPrefs.Instance.Dollars += n;
	}

	public static void AddGoldbars(int n)
	{
		cMasterPrefs.Instance.GoldBars += n;
	}

	public static void AddPotions(int n)
	{
		cMasterPrefs.Instance.InstantKarmaCount += n;
	}

	public static void AddSpinTokens(int n)
	{
		cMasterPrefs.Instance.SpinTokens += n;
	}

	public static void AddCoinScore(int n)
	{
		cMasterPrefs.Instance.CoinScore += n;
	}

	public static void AddPrizeDropperCoins()
	{
		cMasterPrefs.Instance.PrizeDropperCoins++;
	}

	public static float GetPrizeDropperFill()
	{
		return Mathf.Clamp01((float)cMasterPrefs.Instance.PrizeDropperCoins / CurrentLevelData().PrizeDropRate);
	}

	#endregion

	#region XP

	public static bool AddBasicCoinCollectXP()
	{
		return AddXP(gEconomy.generalSettings.coinsToXP);
	}

	public static bool AddSpecialCollectionXP()
	{
		return AddXP(gEconomy.generalSettings.specialToXP);
	}

	public static bool AddXPCoinCollectXP(int xp)
	{
		return AddXP(xp);
	}

	/// <summary>
	/// Progress from the current level's XP to the next one's, 0..1; 1 at the top level.
	/// </summary>
	public static float GetXPFill()
	{
		int level = cMasterPrefs.Instance.Level;
		if (level + 1 >= gEconomy.levels.Length)
		{
			return 1f;
		}

		int from = gEconomy.levels[level].exp;
		int to = gEconomy.levels[level + 1].exp;
		return Mathf.Clamp01((float)(cMasterPrefs.Instance.XP - from) / (to - from));
	}

	// Adds XP and raises the level as many times as the XP allows; true when it went up.
	private static bool AddXP(int xp)
	{
		int totalXP = cMasterPrefs.Instance.XP + xp;
		int level = cMasterPrefs.Instance.Level;
		int startLevel = level;

		while (level + 1 < gEconomy.levels.Length && totalXP >= gEconomy.levels[level + 1].exp)
		{
			level++;
		}

		cMasterPrefs.Instance.XP = totalXP;
		if (level != startLevel)
		{
			cMasterPrefs.Instance.Level = level;
		}
		return level > startLevel;
	}

	#endregion

	#region Karma

	public static void AddKarma(float k)
	{
		float fill = cTableCurrentKarmas.GetKarmaFillForCurrentTable() + k;
		cTableCurrentKarmas.SetKarmaFillForCurrentTable(Mathf.Min(gEconomy.generalSettings.maxKarma, fill));
	}

	public static float GetKarmaPowerDuration(int karmaType)
	{
		mUpgradeKarma[] rows = gEconomy.karmas[karmaType - 1];
		return rows[cUpgradesData.GetUpgradeLevel(UpgradeType.Karma, karmaType)].value1;
	}

	#endregion

	#region Regen and shot limiter

	/// <summary>
	/// Counts the regen timer down by one for each whole second of Time.time; below 0 it starts
	/// again at gSimulation.regenPeriod.
	/// </summary>
	public static int DecRegenTimer()
	{
		float now = Time.time;
		float elapsed = now - gSimulation.regenTimerLastUpdateStamp;
		if (elapsed < 1f)
		{
			return gSimulation.regenTimer;
		}

		gSimulation.regenTimer--;
		if (gSimulation.regenTimer < 0)
		{
			gSimulation.regenTimer = gSimulation.regenPeriod;
		}

		// One step a call so 0 is never skipped; the fraction of a second is kept, but a long
		// gap (e.g. a pause) is not caught up.
		gSimulation.regenTimerLastUpdateStamp = (elapsed < 2f) ? gSimulation.regenTimerLastUpdateStamp + 1f : now;
		return gSimulation.regenTimer;
	}

	public static int GetRegenMax()
	{
		mUpgradeSpecial[] rows = gEconomy.specials[1];
		return CurrentLevelData().coinRegenLimit + (int)rows[cUpgradesData.GetUpgradeLevel(UpgradeType.Special, 2)].value1;
	}

	public static void DecLimiter()
	{
		if (gSimulation.limiterMode != ShotLimiterMode.UseShotLimiter)
		{
			return;
		}
		gSimulation.limiterCount = Mathf.Max(0, gSimulation.limiterCount - 1);
		gSimulation.limiterLastUpdateStamp = Time.time;
	}

	/// <summary>
	/// Refills one shot once limiterRefillPeriod has passed since the last change; true when it did.
	/// </summary>
	public static bool UpdateLimiter()
	{
		if (gSimulation.limiterCount >= gSimulation.limiterMax)
		{
			return false;
		}
		if (Time.time - gSimulation.limiterLastUpdateStamp < gSimulation.limiterRefillPeriod)
		{
			return false;
		}
		gSimulation.limiterCount++;
		gSimulation.limiterLastUpdateStamp = Time.time;
		return true;
	}

	#endregion

	#region Table

	public static int GetTableCoinsCount()
	{
		if (cSpawner.tableItems == null)
		{
			return 0;
		}

		int count = 0;
		foreach (GameObject item in cSpawner.tableItems)
		{
			// Unity's == also treats destroyed objects as null.
			if (item != null)
			{
				count++;
			}
		}
		return count;
	}

	#endregion

	#region Special coins (chip upgrades)

	public static float GetGoldBarCoinPercentage()
	{
		return GetChip(1).value2;
	}

	public static int GetDollarsForPremiumCoin()
	{
		return (int)GetChip(9).value1;
	}

	public static float GetKarmaForKarmaCoin()
	{
		return GetChip(4).value1;
	}

	public static int GetXPForXPCoin()
	{
		return (int)GetChip(2).value1;
	}

	/// <summary>
	/// Random prize ids of the current table: 2 from chip 8 level 5 on, else 1.
	/// </summary>
	public static List<int> GetPrizeIdsForPrizeCoin()
	{
		int count = (cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 8) >= 5) ? 2 : 1;
		int prizes = gEconomy.prizesPerTable[cMasterPrefs.Instance.TableId];

		List<int> ids = new List<int>();
		for (int i = 0; i < count; i++)
		{
			ids.Add(UnityEngine.Random.Range(1, prizes + 1));
		}
		return ids;
	}

	/// <summary>
	/// Random special-coin ids 1..10, as many as chip 10's value1.
	/// </summary>
	public static List<int> GetCoinIdsForJokerCoin()
	{
		int count = (int)GetChip(10).value1;
		int specialCoins = gEconomy.chips.Length;

		List<int> ids = new List<int>();
		for (int i = 0; i < count; i++)
		{
			ids.Add(UnityEngine.Random.Range(1, specialCoins + 1));
		}
		return ids;
	}

	public static int GetCoinsForBlitzCoin()
	{
		return (int)GetChip(5).value1;
	}

	public static int GetTimeForPortalCoin()
	{
		return (int)GetChip(7).value1;
	}

	#endregion

	#region Upgrades

	/// <summary>
	/// The prizes needed to research an upgrade from the given level.
	/// </summary>
	public static mRecipe GetRecipeForUpgrade(UpgradeType type, int id, int level)
	{
		switch (type)
		{
			case UpgradeType.Chip:
				mUpgradeChip c = gEconomy.chips[id - 1][level];
				return Recipe(c.prize1, c.prize2, c.prize3, c.prize1Count, c.prize2Count, c.prize3Count);
			case UpgradeType.Karma:
				mUpgradeKarma k = gEconomy.karmas[id - 1][level];
				return Recipe(k.prize1, k.prize2, k.prize3, k.prize1Count, k.prize2Count, k.prize3Count);
			default:
				mUpgradeSpecial s = gEconomy.specials[id - 1][level];
				return Recipe(s.prize1, s.prize2, s.prize3, s.prize1Count, s.prize2Count, s.prize3Count);
		}
	}

	private static mRecipe Recipe(int prize1, int prize2, int prize3, int prize1Count, int prize2Count, int prize3Count)
	{
		mRecipe recipe = new mRecipe();
		recipe.prize1 = prize1;
		recipe.prize2 = prize2;
		recipe.prize3 = prize3;
		recipe.prize1Count = prize1Count;
		recipe.prize2Count = prize2Count;
		recipe.prize3Count = prize3Count;
		return recipe;
	}

	#endregion

	#region Helpers

	// The chip row for the player's current level of that chip.
	private static mUpgradeChip GetChip(int id)
	{
		return gEconomy.chips[id - 1][cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, id)];
	}

	private static mLevel CurrentLevelData()
	{
		return gEconomy.levels[cMasterPrefs.Instance.Level];
	}

	#endregion
}
