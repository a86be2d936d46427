/// <summary>
/// Asks the player to rate the game after a number of good moments (prizes, comets, powers).
/// </summary>
public class cRateUs : Singleton<cRateUs>
{
	const int MOMENTS_BEFORE_ASKING = 50;
	int moments = 0;

	public void CheckStatus()
	{
		moments++;
		if (moments % MOMENTS_BEFORE_ASKING == 0 && cHudDialogs.currentDialogId == mHudDialogs.DialogId.none)
		{
			cHudDialogs.ShowDialog(mHudDialogs.DialogId.preRateUsDialog, cHud.refs.rateUsDialog);
		}
	}
}
