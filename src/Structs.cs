/*
 * Plain data structs that carry game settings, per-level tables, and quest, prize, upgrade, wheel
 * and dialog data between parts of the game. They hold values only; apart from
 * mUpgradeState.GetResearchTime, no member has logic. Being structs, they are copied on
 * assignment, so changing a field of a copy leaves the stored value unchanged.
 */
using System;
using UnityEngine;

#region Structs

/// <summary>
/// Contains all general global game settings
/// </summary>
public struct mGeneralSettings
{
    /// <summary>
    /// A default instance holds 0 in every field, including the karma bounds.
    /// </summary>
    public int defaultCoins;
    public int defaultDollars;
    public int maxKarma;
    public int midKarma;
    public int minKarma;
    public int coinsToXP;
    public int specialToXP;

}

/// <summary>
/// Ids for various dialogs
/// </summary>
public struct mHudDialogs
{
    #region Public Types and Variables

    /// <summary>
    /// none comes first, so it is the default DialogId and the id of any unset mHudDialogs.
    /// </summary>
    public enum DialogId
    {
        none,
        levelUp,
        needCoins,
        zombie,
        welcomeBack,
        updateAvailable,
        needKarmaPotion,
        hallOfFame,
        leaderBoardNotAvailable,
        internetRequired,
        internetError,
        hallofFameLogin,
        exitGame,
        videoNotAvailable,
        rewardNotAvailable,
        freeSpinToken,
        Menu,
        saveState,
        fbRetrieve,
        fbLoggedout,
        fbLoading,
        fbError,
        karmaPowerLocked,
        eventRewardsCollect,
        eventGrantAWishRewardsCollect,
        eventHalloweanRewardsCollect,
        changeUpcomingPrize,
        EventOfferDialog,
        eventBreakEggsRewardsCollect,
        eventHiddenBoxAndPrizesCollect,
		starterPackSaleDialog,
		intantKarmaDialog,
	    adsConfirmationDialog,
		rateUsDialog,
		feedbackDialog,
		preRateUsDialog,

    }

    /// <summary>
    /// A default mHudDialogs has a zeroed welcomeDialogInfo, a null errorMessage and level 0.
    /// </summary>
    public DialogId                 id;
    public mWelcomeBackDialogInfo   welcomeDialogInfo;
    public string                   errorMessage;

    public int level;
    #endregion
};

/// <summary>
/// Para table and prize settings
/// </summary>
public struct mLevel
{
    public int      exp;
    public float    specialSpawnProbability;
    public int      coinRegenOffline;
    public int      coinRegenLimit;
    public int      PrizeDropRate;
}

public struct mPoolPrize
{
    public int id;
    public int color;
    public int requiredCount;
}

public struct mPrizeSetDialogInfo
{
    #region Public Variables

    public int prizeId;
    public int setCount;
    public int xp;
    public int coins;
    public int dollars;

    #endregion
}

public struct mPrizeStored
{
    #region Public Vaiables

    /// <summary>
    /// These are two independent counters; nothing in the struct keeps consumedCount at or below
    /// totalCount.
    /// </summary>
    public int totalCount;
    public int consumedCount;

    #endregion

}

public struct mProduct
{
	#region Public Variables
    public int productTypeId;
    public int amount;
	public float bonus;

	#endregion
}

/// <summary>
/// Settings for Quests
/// </summary>
public struct mQuestCard
{
    public int          id;
    /// <summary>
    /// Array field: copying an mQuestCard copies only the reference, so both copies share one cells
    /// array, and a default card holds null.
    /// </summary>
    public mQuestCell[] cellsList;
};

public struct mQuestCardState
{
    public int Id;
    public bool cardLockState;
    public bool cardRevealState;
    /// <summary>
    /// Follows the same sharing rule as cellsList, while the lock and reveal flags are copied by
    /// value.
    /// </summary>
    public bool[] cellsStateList;
};

/// <summary>
/// Defines a quest cell containing task
/// </summary>
public struct mQuestCell
{
	#region Public Variables
	public int type;
	public int key;
    public int prizeId;
    public int prizeColor;
	public int quantity;

	#endregion
}

public struct mRecipe
{
    public int prize1;
    public int prize2;
    public int prize3;
    public int prize1Count;
    public int prize2Count;
    public int prize3Count;
}

public struct mResearchSpeedup
{
    public int researchTime;
    public int dollars;
    public int instantCost;
}

public struct mReward
{
    #region Public Variables

    public int      quantity;
    public float    probability;

    #endregion
}

public struct mRewardSettings
{
	#region Public Variables

	public int ticketsToSpawn;
	public float ticketSpawnProbability;
	public int maxRewardsPerDay;
    public int maxKiipRewardsPerDay;
	public int startingRewardTickets;
	public int rewardResetMinutes ;
	public int freeDailyRewardTickets;

	#endregion
}

/// <summary>
/// Settings for table items
/// </summary>
public struct mTableItem 
{
    public string prefabName;
	/// <summary>
	/// A default mTableItem has an all-zero Quaternion rather than Quaternion.identity, so rotation
	/// needs setting before it is applied.
	/// </summary>
	public Quaternion rotation;
	public Vector3 position;
}

public struct mTornado
{
    public Vector3 sphereScale;
    public Vector3 pushColliderScale;
	public float duration;
	public float destroytime;
	public float shereHeight;
    public Vector3 pushColliderPosition;
    public float xRange;
	public int spirtCount;
}

/// <summary>
/// Settings for chip
/// </summary>
public struct mUpgradeChip
{
    #region Public Variables
    public float    spawnRate   ;
	public int		quality		;
    public int      prize1      ;
	public int      prize2      ;
	public int      prize3      ;
    /// <summary>
    /// Prize colours here are chars, while mPoolPrize, mQuestCell and mWheelSlot hold colours as
    /// ints.
    /// </summary>
    public char     prize1Color ;
    public char     prize2Color ;
    public char     prize3Color ;
    public int      prize1Count ;
    public int      prize2Count ;
	public int      prize3Count ;   
	/// <summary>
	/// value1 and value2 are bare floats; mUpgradeKarma and mUpgradeSpecial keep the same layout,
	/// with mUpgradeKarma adding value3.
	/// </summary>
	public float    value1      ;
	public float    value2      ;

	#endregion
};

public struct mUpgradeKarma
{
    public int    prize1        ;
	public int    prize2        ;
	public int    prize3        ;
    public char   prize1Color   ;
    public char   prize2Color   ;
    public char   prize3Color   ;
    public int    prize1Count   ;
    public int    prize2Count   ;
    public int    prize3Count   ;
	public float  value1        ;
	public float  value2        ;
	public float  value3        ;

};

/// <summary>
/// The start time of research, the slot's state (a LabSlotState as int) and the upgrade level; the
/// time is used only while the slot is Active.
/// </summary>
public struct mUpgradeState
{
	#region Public Variables

	public DateTime researchStartTime;
    /// <summary>
    /// Compare against LabSlotState cast to int, where Inactive is 0, Active 1 and maxed 2, so a
    /// default state reads as Inactive.
    /// </summary>
    public int slotState;
	public int upgradelevel;

	#endregion;

	/// <summary>
	/// Returns the stored start time as is, without computing any elapsed time.
	/// </summary>
	public DateTime GetResearchTime()
	{
		return researchStartTime;
	}
}
/// <summary>
/// Data for special upgrades
/// </summary>
public struct mUpgradeSpecial
{
    #region Public Variables
    public int      unlockLevel  ;
    public int      prize1       ;
    public int      prize2       ;
    public int      prize3       ;
    public char     prize1Color  ;
    public char     prize2Color  ;
    public char     prize3Color  ;
    public int      prize1Count  ;
    public int      prize2Count  ;
    public int      prize3Count  ;
    public float    value1       ;
    public float    value2       ;
    public int      researchDollars;
 
	#endregion
};

public struct mWelcomeBackDialogInfo
{
    public int      earnedCoins;
    public int      level;
    public int      incentiveCoins;
    public int      currentCoins;
    public int      xpToNextLevel;
	public int		regenLimit;
    public int      playRegenTime;
    public int      offlineRegenTime;
    /// <summary>
    /// Left unset, date is DateTime.MinValue.
    /// </summary>
    public DateTime date;
	public int		spinTokensToAward ;
}

/// <summary>
/// Contains settings for wheel
/// </summary>
public struct mWheelSettings
{
    #region Public variables

    public float spinTokenSpawnProb;

    #endregion
}

public struct mWheelSlot
{
    #region Public Variables

    public int      rewardType;
    public int      winningId;
    public int      winningColor;
    public int      quantity;
    public float 	probability;
    public float 	startAngle;
    public float 	endAngle;

    #endregion
}

#endregion
