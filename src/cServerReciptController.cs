using UnityEngine;

/// <summary>
/// Submits purchase receipts to the game's IAP server.
/// </summary>
public class cServerReciptController : Singleton<cServerReciptController>
{
	public void Initialize()
	{
		Debug.Log("Receipts go to " + gConstants.SERVER_URL_IAP_SUBMISSION);
	}
}
