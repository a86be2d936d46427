/// <summary>
/// Soft currencies read from the old (pre-master) prefs by cPlayerPrefs.
/// </summary>
public class mPlayerExt
{
	public int goldBars;
	public int spinTokens;
	public int instantKarmaCount;
}
