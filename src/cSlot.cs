using UnityEngine;

/// <summary>
/// The party slot screen: the prizes that landed in its three slots, and its refreshes.
/// </summary>
public static class cSlot
{
	public static GameObject prizeSlot1;
	public static GameObject prizeSlot2;
	public static GameObject prizeSlot3;
	public static UILabel lblGoldBars;
	public static GameObject videoButton;

	public static void RefreshLabels()
	{
		if (lblGoldBars != null)
		{
			lblGoldBars.text = cMasterPrefs.Instance.GoldBars.ToString();
		}
	}

	public static void UpdateVideoButtonState()
	{
		RefreshLabels();
		NGUITools.SetActive(videoButton, true);
	}
}
