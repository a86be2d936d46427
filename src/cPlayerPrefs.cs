/*
 * Copies a legacy PlayerPrefs save into gPlayer's data groups and prize store, leaving each
 * gPlayer field unassigned when none of its keys exist. Keys missing inside a present group fall
 * back to economy defaults or fixed values. gEconomy must already be loaded, since coin and dollar
 * defaults and the prize loop read from it.
 */
using UnityEngine;

/// <summary>
/// Reads the old save (Unity PlayerPrefs) into gPlayer so cMasterPrefs can convert it.
/// Old keys: "coins", "dollars", "level", "xp"; "goldBars", "spinTokens", "instantKarmaCount";
/// "musicSoundOn", "afxSoundOn" (0/1); "prize_{table}_{prizeId}_{color}_total" and "..._consumed".
/// A group is filled only when at least one of its keys is present.
/// </summary>
public static class cPlayerPrefs
{
	public static void LoadOldPrefsFromDisk()
	{
		if (AnyKey("coins", "dollars", "level", "xp"))
		{
			mPlayer data = new mPlayer();
			data.coins = PlayerPrefs.GetInt("coins", gEconomy.generalSettings.defaultCoins);
			data.dollars = PlayerPrefs.GetInt("dollars", gEconomy.generalSettings.defaultDollars);
			data.level = PlayerPrefs.GetInt("level", 1);
			data.xp = PlayerPrefs.GetInt("xp", 0);
			gPlayer.data = data;
		}

		if (AnyKey("goldBars", "spinTokens", "instantKarmaCount"))
		{
			mPlayerExt ext = new mPlayerExt();
			ext.goldBars = PlayerPrefs.GetInt("goldBars", 0);
			ext.spinTokens = PlayerPrefs.GetInt("spinTokens", 0);
			ext.instantKarmaCount = PlayerPrefs.GetInt("instantKarmaCount", 0);
			gPlayer.dataExt = ext;
		}

		if (AnyKey("musicSoundOn", "afxSoundOn"))
		{
			mPlayerExt2 ext2 = new mPlayerExt2();
			// Any nonzero stored value means on, and a missing key also means on.
			ext2.musicSoundOn = PlayerPrefs.GetInt("musicSoundOn", 1) != 0;
			ext2.afxSoundOn = PlayerPrefs.GetInt("afxSoundOn", 1) != 0;
			gPlayer.dataExt2 = ext2;
		}

		LoadOldPrizes();
	}

	private static void LoadOldPrizes()
	{
		int[] perTable = gEconomy.prizesPerTable;
		if (perTable == null) return;

		mStoredPrizes stored = new mStoredPrizes();
		for (int table = 0; table < perTable.Length; table++)
		{
			for (int prizeId = 1; prizeId <= perTable[table]; prizeId++)
			{
				for (int color = 0; color < 3; color++)
				{
					string key = "prize_" + table + "_" + prizeId + "_" + color;
					// A prize is read only when its total key exists; a missing consumed key
					// counts as 0.
					if (!PlayerPrefs.HasKey(key + "_total")) continue;

					mPrizeStored p = new mPrizeStored();
					p.totalCount = PlayerPrefs.GetInt(key + "_total", 0);
					p.consumedCount = PlayerPrefs.GetInt(key + "_consumed", 0);
					// Packed key: table 1, prize 12, colour 2 gives 1000 + 120 + 2 = 1122, and
					// stays unique while prizeId is below 100.
					stored.prizes[table * 1000 + prizeId * 10 + color] = p;
				}
			}
		}

		if (stored.prizes.Count > 0)
		{
			gPlayer.storedPrizes = stored;
		}
	}

	private static bool AnyKey(params string[] keys)
	{
		foreach (string k in keys)
		{
			if (PlayerPrefs.HasKey(k)) return true;
		}
		return false;
	}
}
