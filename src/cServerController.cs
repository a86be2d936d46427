using UnityEngine;

/// <summary>
/// The game's calls to its own server. Bad data is reported in the log.
/// </summary>
public class cServerController : Singleton<cServerController>
{
	public void SendBadData(gConstants.ErrorCodes errorCode, string message)
	{
		Debug.LogError("Bad data " + errorCode + ": " + message);
	}
}
