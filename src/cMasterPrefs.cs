/*
 * Gives the game typed properties over EncPlayerPrefs, one key per value, each read and written
 * through on every access, with a default for missing keys. Prize counts for each table are parsed
 * once into a cached dictionary, which callers change in place and SaveTablePrizes turns back into
 * one string. The old-prefs steps copy earlier player data into the master store and mark each
 * step done with a flag key. Nothing here reaches the file until EncryptAndSavePrefs writes the
 * store to disk.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Typed access to the master prefs (EncPlayerPrefs). Values are read and written through on every
/// access; only the prize tables are cached.
/// Prize table key "Prizes_{table}": "id:yellow,blue,red" entries joined by ';'.
/// Table items key "TableItems": "prefab;px;py;pz;rx;ry;rz;rw" entries joined by '|'.
/// </summary>
public class cMasterPrefs
{
	private const string KEY_OLD_CONVERTED = "OldPrefsConverted";
	private const string KEY_OLD_DELETED = "OldPrefsDeleted";
	private const string KEY_TABLE_ITEMS = "TableItems";

	private static cMasterPrefs instance;

	/// <summary>
	/// The instance is created on first use, and the private constructor keeps it the only one.
	/// </summary>
	public static cMasterPrefs Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new cMasterPrefs();
			}
			return instance;
		}
	}

	// Per table: the parsed prizes.
	private readonly Dictionary<int, Dictionary<int, mPrizeSet>> prizeCache = new Dictionary<int, Dictionary<int, mPrizeSet>>();

	private cMasterPrefs()
	{
	}

	#region Values

	/// <summary>
	/// Coins and Dollars default to the economy's starting amounts while their keys are unset; once
	/// set, the stored value wins.
	/// </summary>
	public int Coins { get { return EncPlayerPrefs.GetInt("Coins", gEconomy.generalSettings.defaultCoins); } set { EncPlayerPrefs.SetInt("Coins", value); } }
	public int Dollars { get { return EncPlayerPrefs.GetInt("Dollars", gEconomy.generalSettings.defaultDollars); } set { EncPlayerPrefs.SetInt("Dollars", value); } }
	public int GoldBars { get { return EncPlayerPrefs.GetInt("GoldBars", 0); } set { EncPlayerPrefs.SetInt("GoldBars", value); } }
	public int SpinTokens { get { return EncPlayerPrefs.GetInt("SpinTokens", 0); } set { EncPlayerPrefs.SetInt("SpinTokens", value); } }
	public int InstantKarmaCount { get { return EncPlayerPrefs.GetInt("InstantKarmaCount", 0); } set { EncPlayerPrefs.SetInt("InstantKarmaCount", value); } }
	/// <summary>
	/// Level defaults to 1 rather than 0.
	/// </summary>
	public int Level { get { return EncPlayerPrefs.GetInt("Level", 1); } set { EncPlayerPrefs.SetInt("Level", value); } }
	public int XP { get { return EncPlayerPrefs.GetInt("XP", 0); } set { EncPlayerPrefs.SetInt("XP", value); } }
	public int TableId { get { return EncPlayerPrefs.GetInt("TableId", 0); } set { EncPlayerPrefs.SetInt("TableId", value); } }
	public int SessionNumber { get { return EncPlayerPrefs.GetInt("SessionNumber", 0); } set { EncPlayerPrefs.SetInt("SessionNumber", value); } }
	public int SaleServerCheck { get { return EncPlayerPrefs.GetInt("SaleServerCheck", 0); } set { EncPlayerPrefs.SetInt("SaleServerCheck", value); } }
	public int TotalIAPCount { get { return EncPlayerPrefs.GetInt("TotalIAPCount", 0); } set { EncPlayerPrefs.SetInt("TotalIAPCount", value); } }
	public int CoinScore { get { return EncPlayerPrefs.GetInt("CoinScore", 0); } set { EncPlayerPrefs.SetInt("CoinScore", value); } }
	public int PrizeDropperCoins { get { return EncPlayerPrefs.GetInt("PrizeDropperCoins", 0); } set { EncPlayerPrefs.SetInt("PrizeDropperCoins", value); } }

	/// <summary>
	/// Both sounds default to on, and any stored value other than 0 reads as on.
	/// </summary>
	public bool MusicSoundOn { get { return EncPlayerPrefs.GetInt("MusicSoundOn", 1) != 0; } set { EncPlayerPrefs.SetInt("MusicSoundOn", value ? 1 : 0); } }
	public bool AfxSoundOn { get { return EncPlayerPrefs.GetInt("AfxSoundOn", 1) != 0; } set { EncPlayerPrefs.SetInt("AfxSoundOn", value ? 1 : 0); } }
	public bool PaidUserEventSent { get { return EncPlayerPrefs.GetInt("PaidUserEventSent", 0) != 0; } set { EncPlayerPrefs.SetInt("PaidUserEventSent", value ? 1 : 0); } }

	public double VideoForPotionTimeStamp { get { return EncPlayerPrefs.GetDouble("VideoForPotionTimeStamp", 0.0); } set { EncPlayerPrefs.SetDouble("VideoForPotionTimeStamp", value); } }
	public string FallBackUrl { get { return EncPlayerPrefs.GetString("FallBackUrl", string.Empty); } set { EncPlayerPrefs.SetString("FallBackUrl", value); } }

	/// <summary>
	/// True only when the stored session number is exactly 1; a fresh store reads 0 and does not
	/// count as first.
	/// </summary>
	public bool IsFirstSession { get { return SessionNumber == 1; } }

	#endregion

	#region Prizes

	/// <summary>
	/// Every prize id 1..gEconomy.prizesPerTable[table] is present, in id order.
	/// </summary>
	public Dictionary<int, mPrizeSet> GetTablePrizes(int table)
	{
		Dictionary<int, mPrizeSet> cached;
		// The cached dictionary itself is returned, so callers' changes are kept in memory and
		// only SaveTablePrizes writes them; later changes to the stored string do not reach a
		// table that is already cached.
		if (prizeCache.TryGetValue(table, out cached))
		{
			return cached;
		}

		string raw = EncPlayerPrefs.GetString(PrizesKey(table), string.Empty);
		// The number of prize ids to fill in comes from cNextBarPrize.PrizeCount for the table.
		Dictionary<int, mPrizeSet> prizes = ParsePrizes(raw, cNextBarPrize.PrizeCount(table));
		prizeCache[table] = prizes;
		return prizes;
	}

	public void SaveTablePrizes(int table)
	{
		Dictionary<int, mPrizeSet> prizes = GetTablePrizes(table);
		StringBuilder sb = new StringBuilder();
		foreach (KeyValuePair<int, mPrizeSet> kv in prizes)
		{
			if (sb.Length > 0) sb.Append(';');
			mPrizeSet p = kv.Value;
			// For example, prize 1 with (2,0,1) and prize 2 with no counts give "1:2,0,1;2:0,0,0".
			sb.Append(kv.Key).Append(':').Append(p.yellowCount).Append(',').Append(p.blueCount).Append(',').Append(p.redCount);
		}
		// This is stored in the in-memory master prefs only.
		EncPlayerPrefs.SetString(PrizesKey(table), sb.ToString());
	}

	private static string PrizesKey(int table)
	{
		return "Prizes_" + table;
	}

	private static Dictionary<int, mPrizeSet> ParsePrizes(string raw, int count)
	{
		SortedDictionary<int, mPrizeSet> saved = new SortedDictionary<int, mPrizeSet>();
		foreach (string entry in raw.Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries))
		{
			string[] idAndCounts = entry.Split(':');
			// Entries without exactly one colon, without three counts or with a non-numeric id are
			// dropped; a count that fails to parse becomes 0, and a repeated id keeps its last
			// entry.
			if (idAndCounts.Length != 2) continue;
			string[] c = idAndCounts[1].Split(',');
			int id;
			if (c.Length != 3 || !int.TryParse(idAndCounts[0], out id)) continue;

			mPrizeSet p = new mPrizeSet();
			int.TryParse(c[0], out p.yellowCount);
			int.TryParse(c[1], out p.blueCount);
			int.TryParse(c[2], out p.redCount);
			saved[id] = p;
		}

		// Ids 1..count first, in order; any other saved ids after them.
		Dictionary<int, mPrizeSet> prizes = new Dictionary<int, mPrizeSet>();
		// For example, raw "2:1,0,0;7:0,0,3" with count 3 gives 1 empty, 2 as (1,0,0), 3 empty,
		// then 7 as (0,0,3); an empty string gives count empty sets.
		for (int id = 1; id <= count; id++)
		{
			mPrizeSet p;
			prizes[id] = saved.TryGetValue(id, out p) ? p : new mPrizeSet();
		}
		// Because saved is a SortedDictionary, the extra ids follow in ascending order.
		foreach (KeyValuePair<int, mPrizeSet> kv in saved)
		{
			if (!prizes.ContainsKey(kv.Key)) prizes[kv.Key] = kv.Value;
		}
		return prizes;
	}

	#endregion

	#region Old prefs and saving

	public bool HaveOldPrefsConvertedToMaster()
	{
		return EncPlayerPrefs.GetInt(KEY_OLD_CONVERTED, 0) == 1;
	}

	public void ConvertOldPrefsToToMaster()
	{
		if (gPlayer.data != null)
		{
			Coins = gPlayer.data.coins;
			Dollars = gPlayer.data.dollars;
			// Level is raised to at least 1.
			Level = Mathf.Max(1, gPlayer.data.level);
			XP = gPlayer.data.xp;
		}

		if (gPlayer.dataExt != null)
		{
			GoldBars = gPlayer.dataExt.goldBars;
			SpinTokens = gPlayer.dataExt.spinTokens;
			InstantKarmaCount = gPlayer.dataExt.instantKarmaCount;
		}

		if (gPlayer.dataExt2 != null)
		{
			MusicSoundOn = gPlayer.dataExt2.musicSoundOn;
			AfxSoundOn = gPlayer.dataExt2.afxSoundOn;
		}

		if (gPlayer.storedPrizes != null && gPlayer.storedPrizes.prizes != null)
		{
			HashSet<int> tables = new HashSet<int>();
			foreach (KeyValuePair<int, mPrizeStored> kv in gPlayer.storedPrizes.prizes)
			{
				// Key = table * 1000 + prizeId * 10 + color (see mStoredPrizes).
				int table = kv.Key / 1000;
				// For example, key 1021 gives table 1, prize 2 and colour 1, so it sets that
				// prize's blue count.
				int prizeId = (kv.Key % 1000) / 10;
				int color = kv.Key % 10;
				// Owned is total minus consumed, floored at 0, so 3 total and 5 consumed give 0;
				// this count replaces the stored one rather than adding to it.
				int owned = Mathf.Max(0, kv.Value.totalCount - kv.Value.consumedCount);

				Dictionary<int, mPrizeSet> prizes = GetTablePrizes(table);
				mPrizeSet p;
				if (!prizes.TryGetValue(prizeId, out p))
				{
					p = new mPrizeSet();
					prizes[prizeId] = p;
				}
				// Colours other than 0 to 2 change no count, though their table is still saved.
				if (color == 0) p.yellowCount = owned;
				else if (color == 1) p.blueCount = owned;
				else if (color == 2) p.redCount = owned;
				tables.Add(table);
			}
			// Each table touched is saved once, after all entries have been applied.
			foreach (int table in tables)
			{
				SaveTablePrizes(table);
			}
		}

		// The flag is set even when none of the old data was present.
		EncPlayerPrefs.SetInt(KEY_OLD_CONVERTED, 1);
	}

	public bool HaveOldPrefsDeleted()
	{
		return EncPlayerPrefs.GetInt(KEY_OLD_DELETED, 0) == 1;
	}

	public void DeleteOldPrefs()
	{
		// This clears Unity's PlayerPrefs; the master store lives in its own file and is not
		// touched.
		PlayerPrefs.DeleteAll();
		EncPlayerPrefs.SetInt(KEY_OLD_DELETED, 1);
	}

	public void EncryptAndSavePrefs()
	{
		// The flag is set before writing, so it goes into the file with the rest.
		EncPlayerPrefs.HavePrefsEncrypted = true;
		EncPlayerPrefs.WriteToDisk();
	}

	public void CopyTableItemsToPrefsData()
	{
		List<mTableItem> items = cSpawner.GetTableItems();
		StringBuilder sb = new StringBuilder();
		// A null item list stores an empty string.
		if (items != null)
		{
			foreach (mTableItem item in items)
			{
				// Items are separated by '|' and fields by ';', e.g. "coin" at (1, 0, 2) with the
				// identity rotation gives "coin;1;0;2;0;0;0;1".
				if (sb.Length > 0) sb.Append('|');
				sb.Append(item.prefabName);
				AppendFloat(sb, item.position.x);
				AppendFloat(sb, item.position.y);
				AppendFloat(sb, item.position.z);
				AppendFloat(sb, item.rotation.x);
				AppendFloat(sb, item.rotation.y);
				AppendFloat(sb, item.rotation.z);
				AppendFloat(sb, item.rotation.w);
			}
		}
		EncPlayerPrefs.SetString(KEY_TABLE_ITEMS, sb.ToString());
	}

	private static void AppendFloat(StringBuilder sb, float f)
	{
		// Invariant "R" formatting keeps '.' as the decimal point and enough digits to read the
		// float back exactly.
		sb.Append(';').Append(f.ToString("R", CultureInfo.InvariantCulture));
	}

	#endregion
}
