/// <summary>
/// Leaderboards and achievements of the game's sign-in service, which is not part of this build.
/// </summary>
public static class cLeaderboards
{
	public static void Initialize()
	{
	}

	public static void ValidateCometCoinAchievement()
	{
	}

	public static void ValidateUpgradeChipsAchievement()
	{
	}
}
