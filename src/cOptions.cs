/// <summary>
/// The options: music and effects switches, kept in the master prefs.
/// </summary>
public static class cOptions
{
	public static void Initialize()
	{
	}
}
