/// <summary>
/// Core player values read from the old (pre-master) prefs by cPlayerPrefs.
/// </summary>
public class mPlayer
{
	public int coins;
	public int dollars;
	public int level;
	public int xp;
}
