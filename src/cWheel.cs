/// <summary>
/// The grand wheel screen's refreshes; its labels are set when that screen is open.
/// </summary>
public static class cWheel
{
	public static UILabel lblTokens;
	public static UILabel lblNewsFeed;

	public static void RefreshTokenDisplay()
	{
		if (lblTokens != null)
		{
			lblTokens.text = cMasterPrefs.Instance.SpinTokens.ToString();
		}
	}

	public static void UpdateNewsFeed()
	{
		if (lblNewsFeed != null)
		{
			lblNewsFeed.text = "You have " + cMasterPrefs.Instance.SpinTokens + " spin tokens";
		}
	}
}
