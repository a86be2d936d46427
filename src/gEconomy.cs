/// <summary>
/// Balancing data, filled by cSettingsLoader.LoadEconomy from Resources/economy.txt.
/// </summary>
public static class gEconomy
{
	public static mGeneralSettings generalSettings;

	// Index = the level being researched (1..10); entry 0 is unused.
	public static mResearchSpeedup[] researchSpeedups;

	// Index = player level; entry 0 is unused. exp is the XP total needed to reach that level.
	public static mLevel[] levels;

	// [upgrade id - 1][upgrade level 0..10]
	public static mUpgradeChip[][] chips;
	public static mUpgradeKarma[][] karmas;
	public static mUpgradeSpecial[][] specials;

	// Cards 1-4 belong to table 0, cards 5-8 to table 1.
	public static mQuestCard[] questCards;

	// Prize ids 1..N on each table.
	public static int[] prizesPerTable = { 10, 10 };
}
