using System;
using System.Globalization;

/// <summary>
/// Level and research state of each upgrade (chip, karma, special), saved in EncPlayerPrefs.
/// Key "Upgrade_{type}_{id}": "level,state,startTime" (startTime = DateTime.ToBinary()).
/// </summary>
public static class cUpgradesData
{
	private const int MAX_LEVEL = 10;

	public static mUpgradeState GetUpgrade(UpgradeType type, int id)
	{
		mUpgradeState upgrade = new mUpgradeState();
		upgrade.slotState = (int)LabSlotState.Inactive;

		string[] parts = EncPlayerPrefs.GetString(Key(type, id), string.Empty).Split(',');
		if (parts.Length == 3)
		{
			int.TryParse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out upgrade.upgradelevel);
			int.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out upgrade.slotState);
			long time;
			if (long.TryParse(parts[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out time))
			{
				upgrade.researchStartTime = DateTime.FromBinary(time);
			}
		}
		return upgrade;
	}

	public static int GetUpgradeLevel(UpgradeType type, int id)
	{
		return GetUpgrade(type, id).upgradelevel;
	}

	public static int GetUpgradeState(UpgradeType type, int id)
	{
		return GetUpgrade(type, id).slotState;
	}

	/// <summary>
	/// Finishes a level: level + 1 and the slot goes back to Inactive.
	/// </summary>
	public static void IncrementUpgradeLevel(UpgradeType type, int id)
	{
		mUpgradeState upgrade = GetUpgrade(type, id);
		upgrade.upgradelevel++;
		upgrade.slotState = (int)LabSlotState.Inactive;
		Save(type, id, upgrade);
	}

	/// <summary>
	/// Whether research can start now: the slot is Inactive, not maxed, and the player owns the
	/// recipe prizes (karma ids above 5 use the jungle prizes).
	/// </summary>
	public static bool IsUpgradeReady(UpgradeType type, int id)
	{
		mUpgradeState upgrade = GetUpgrade(type, id);
		if (upgrade.slotState != (int)LabSlotState.Inactive || upgrade.upgradelevel >= MAX_LEVEL)
		{
			return false;
		}
		mRecipe recipe = cData.GetRecipeForUpgrade(type, id, upgrade.upgradelevel);
		return cCoinLab.PlayerHasItems(recipe, type == UpgradeType.Karma && id > 5);
	}

	public static void StartUpgradeResearch(UpgradeType type, int id)
	{
		mUpgradeState upgrade = GetUpgrade(type, id);
		upgrade.slotState = (int)LabSlotState.Active;
		upgrade.researchStartTime = DateTime.Now;
		Save(type, id, upgrade);
	}

	private static string Key(UpgradeType type, int id)
	{
		return "Upgrade_" + type + "_" + id;
	}

	private static void Save(UpgradeType type, int id, mUpgradeState upgrade)
	{
		EncPlayerPrefs.SetString(Key(type, id),
			upgrade.upgradelevel.ToString(CultureInfo.InvariantCulture) + "," +
			upgrade.slotState.ToString(CultureInfo.InvariantCulture) + "," +
			upgrade.researchStartTime.ToBinary().ToString(CultureInfo.InvariantCulture));
	}
}
