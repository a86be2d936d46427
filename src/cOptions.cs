using UnityEngine;

/// <summary>
/// The options: music and effects switches, kept in the master prefs.
/// </summary>
public static class cOptions
{
	public static void Initialize()
	{
		Debug.Log("Options: music " + cMasterPrefs.Instance.MusicSoundOn + ", effects " + cMasterPrefs.Instance.AfxSoundOn);
	}
}
