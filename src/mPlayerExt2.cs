/// <summary>
/// Sound settings read from the old (pre-master) prefs by cPlayerPrefs.
/// </summary>
public class mPlayerExt2
{
	public bool musicSoundOn = true;
	public bool afxSoundOn = true;
}
