/// <summary>
/// Game-wide enumerations, plus GPGSIds, whose string constants name achievement and leaderboard
/// identifiers. Enums without explicit values number from 0 in declaration order. Others fix their
/// values, which matters wherever they are stored as ints: BuildEnvironment makes Live 1 and
/// Staging 2, Scenes numbers scenes 0 to 11, ShopCameraSnapTabs uses -1 for no tab, TutorialSteps
/// runs from 1 to 10, and each IAPGoldbars value equals its amount, such as 500 for
/// IAPGoldbars_v500. Scenes members are also compared by name with loaded scene names, so renaming
/// one changes which scene it matches.
/// </summary>
public enum AdPlacement
{
    Store,
    GetMore,
    HUD,
    SpinUI,
    SlotUI,
    GetMoreHUD,
    Fairy
}

public enum AdType
{
    Incentivised,
    NonIncentivised
}

public enum BuildEnvironment
{
    Live = 1,
    Staging = 2
}

public enum EventTypes
{
    None,
    Christmas,
    Valentine,
    SaintPetersDay,
    Easter,
    LabourDay
}

public static class GPGSIds
{
    public const string achievement_high_roller = "ACHIEVEMENT_HIGH_ROLLER_ID";
    public const string achievement_natures_wrath = "ACHIEVEMENT_NATURES_WRATH_ID";
    public const string achievement_mythical = "ACHIEVEMENT_MYTHICAL_ID";
    public const string achievement_snorkeler = "ACHIEVEMENT_SNORKELER_ID";
    public const string achievement_tinkerer = "ACHIEVEMENT_TINKERER_ID";
    public const string achievement_upgrader = "ACHIEVEMENT_UPGRADER_ID";
    public const string achievement_coin_traveller = "ACHIEVEMENT_COIN_TRAVELLER_ID";
    public const string achievement_paladin = "ACHIEVEMENT_PALADIN_ID";
    public const string achievement_coin_hoarder = "ACHIEVEMENT_COIN_HOARDER_ID";
    public const string achievement_maxed_out = "ACHIEVEMENT_MAXED_OUT_ID";
    public const string achievement_coin_king = "ACHIEVEMENT_COIN_KING_ID";
    public const string achievement_the_boss = "ACHIEVEMENT_THE_BOSS_ID";
    public const string achievement_legendary = "ACHIEVEMENT_LEGENDARY_ID";
    public const string achievement_new_kid = "ACHIEVEMENT_NEW_KID_ID";
    public const string achievement_coin_banker = "ACHIEVEMENT_COIN_BANKER_ID";
    public const string achievement_aquaman = "ACHIEVEMENT_AQUAMAN_ID";
    public const string achievement_the_wolf = "ACHIEVEMENT_THE_WOLF_ID";
    public const string achievement_coin_throne = "ACHIEVEMENT_COIN_THRONE_ID";
    public const string achievement_adventurer = "ACHIEVEMENT_ADVENTURER_ID";
    public const string achievement_thumbs_up = "ACHIEVEMENT_THUMBS_UP_ID";
    public const string achievement_platinum_chip = "ACHIEVEMENT_PLATINUM_CHIP_ID";
    public const string leaderboard_hall_of_fame = "LEADERBOARD_HALL_OF_FAME_ID";
    public const string achievement_coin_hero = "ACHIEVEMENT_COIN_HERO_ID";
    public const string achievement_coin_emperor = "ACHIEVEMENT_COIN_EMPEROR_ID";
    public const string achievement_casino_lord = "ACHIEVEMENT_CASINO_LORD_ID";
    public const string achievement_millionaire = "ACHIEVEMENT_MILLIONAIRE_ID";
    public const string achievement_first_steps = "ACHIEVEMENT_FIRST_STEPS_ID";
    public const string achievement_coinmaster = "ACHIEVEMENT_COINMASTER_ID";
    public const string achievement_master_quester = "ACHIEVEMENT_MASTER_QUESTER_ID";
    public const string achievement_captain = "ACHIEVEMENT_CAPTAIN_ID";
    public const string achievement_prize_noble = "ACHIEVEMENT_PRIZE_NOBLE_ID";
    public const string achievement_renown = "ACHIEVEMENT_RENOWN_ID";
    public const string achievement_coin_shark = "ACHIEVEMENT_COIN_SHARK_ID";
    public const string achievement_wayfarer = "ACHIEVEMENT_WAYFARER_ID";
    public const string achievement_cannon_power = "ACHIEVEMENT_CANNON_POWER_ID";
    public const string achievement_dreamer = "ACHIEVEMENT_DREAMER_ID";
    public const string achievement_coin_player = "ACHIEVEMENT_COIN_PLAYER_ID";
    public const string achievement_supporter = "ACHIEVEMENT_SUPPORTER_ID";
    public const string achievement_trader = "ACHIEVEMENT_TRADER_ID";
    public const string achievement_unlocker = "ACHIEVEMENT_UNLOCKER_ID";
    public const string achievement_manipulator = "ACHIEVEMENT_MANIPULATOR_ID";
    public const string achievement_coin_collector = "ACHIEVEMENT_COIN_COLLECTOR_ID";
    public const string achievement_the_dozer = "ACHIEVEMENT_THE_DOZER_ID";
    public const string achievement_reign_of_fire = "ACHIEVEMENT_REIGN_OF_FIRE_ID";
    public const string achievement_coin_accumulator = "ACHIEVEMENT_COIN_ACCUMULATOR_ID";
}

public enum IAPGoldbars
{
    IAPGoldbars_v200 = 200,
    IAPGoldbars_v500 = 500,
    IAPGoldbars_v1200 = 1200,
}

public enum RewardType
{
    Coins,
    Bucks,
    SpinTokens,
    GoldBars,
    Potions
}

public enum Scenes
{
	SceneLoading = 0,
	SceneMain = 1,
	SceneJungle = 2,
	SceneCoinLab = 3,
	ScenePrizes = 4,
	SceneQuest = 5,
	SceneShop = 6,
	SceneWheel = 7,
	SceneOptions = 8,
	ScenePlayerEditor = 9,
	SceneSpawner = 10,
    SceneSlot = 11
}

public enum ScrollDirectiion
{
    Left,
    Right
}

public enum ShopCameraSnapTabs
{
    none            = -1,
    snapCoins       =  0,
    snapBucks       =  1, 
    snapSpin        =  2, 
    snapPotion      =  3, 
    snapGoldBar     =  4, 
}

public enum LabSlotState
{
    Inactive,
    Active,
    maxed
}
public enum SoftCurrencyType
{
    Bucks,
    GoldBars,
    InstantKarma,
	SpinTokens
}

public enum TutorialSteps
{
	tStepTapHere				= 1,
	tStepTutPrizeCollected		= 2,
	tStepUpgradeStarted			= 3,
	tStepUpgradeComplete		= 4,
	tStepKarmaPotion			= 5,
	tStepUpcomingPrizeChange	= 6,
	tStepSecondQuestComplete	= 7,
	tStepHUDSpinTheWheel		= 8,
	tStepMainMenuSpinTheWheel	= 9,
	tStepSpinTheWheel			= 10

}
public enum UpdationType
{
    tAdd                    =   1,
    tRemove                 =   2,
}
public enum UpgradeType
{
	Chip,
	Karma,
	Special
}
