/// <summary>
/// The main menu dialog of the table scene.
/// </summary>
public static class cMainMenu
{
	public static void ShowMenuDialog()
	{
		cHud.SetCoinText(cMasterPrefs.Instance.Coins.ToString());
		cHudDialogs.ShowDialog(mHudDialogs.DialogId.Menu, cHud.refs.menuDialog);
	}
}
