/*
 * Opens and closes the HUD's dialog objects and keeps one currentDialogId for them. The error
 * messages share one error dialog and differ only in the label text set before it opens. The
 * instant-karma dialog refreshes its potion count and buy button as it opens.
 */
using UnityEngine;

/// <summary>
/// The HUD's dialogs. Each Show records the dialog's id in currentDialogId and shows its object.
/// </summary>
public static class cHudDialogs
{
	/// <summary>
	/// Only one id is held: showing a dialog overwrites it, and hiding any dialog resets it to
	/// none.
	/// </summary>
	public static mHudDialogs.DialogId currentDialogId = mHudDialogs.DialogId.none;

	public static void ShowDialog(mHudDialogs.DialogId id, GameObject dialog)
	{
		currentDialogId = id;
		NGUITools.SetActive(dialog, true);
	}

	static void HideDialog(GameObject dialog)
	{
		currentDialogId = mHudDialogs.DialogId.none;
		NGUITools.SetActive(dialog, false);
	}

	public static void ShowNeedCoinsDialog()
	{
		ShowDialog(mHudDialogs.DialogId.needCoins, cHud.refs.needCoinsDialog);
	}

	public static void ShowInstantKarmaDialog()
	{
		ShowDialog(mHudDialogs.DialogId.intantKarmaDialog, cHud.refs.instantKarmaDialog);
		// Both are refreshed after the dialog is shown, from the saved potion count.
		UpdateInstantKarmaDialogCurrency();
		UpdateKarmaDlgBuyBtn();
	}

	public static void CloseInstantKarmaDialog()
	{
		HideDialog(cHud.refs.instantKarmaDialog);
	}

	public static void ShowKarmaPowerLockedDialog()
	{
		ShowDialog(mHudDialogs.DialogId.karmaPowerLocked, cHud.refs.karmaPowerLockedDialog);
	}

	public static void HideChangeUpcomingDialog()
	{
		HideDialog(cHud.refs.changeUpcomingDialog);
	}

	public static void ShowNetworkDialog()
	{
		ShowDialog(mHudDialogs.DialogId.internetRequired, cHud.refs.networkDialog);
	}

	public static void ShowErrorDialog()
	{
		ShowError("Your purchase could not be completed. Please try again.");
	}

	public static void ShowGoogleLoginError()
	{
		ShowError("Please sign in to your Google account to make purchases.");
	}

	public static void ShowEnableIOSPaymentsDialog()
	{
		ShowError("In-App Purchases are disabled. Please enable them in Settings.");
	}

	static void ShowError(string message)
	{
		cHud.refs.lblError.text = message;
		// All three messages use the internetError id and the same dialog; the text is set first
		// so it is in place when the dialog appears.
		ShowDialog(mHudDialogs.DialogId.internetError, cHud.refs.errorDialog);
	}

	public static void EnableWaiter()
	{
		NGUITools.SetActive(cHud.refs.waiter, true);
	}

	public static void DisableWaiter()
	{
		NGUITools.SetActive(cHud.refs.waiter, false);
	}

	public static void UpdateInstantKarmaDialogCurrency()
	{
		cHud.refs.lblKarmaDlgPotions.text = cMasterPrefs.Instance.InstantKarmaCount.ToString();
	}

	public static void UpdateKarmaDlgBuyBtn()
	{
		// The buy button shows only when there are no potions: a count of 0 shows it, and 3 hides
		// it.
		NGUITools.SetActive(cHud.refs.karmaDlgBuyBtn, cMasterPrefs.Instance.InstantKarmaCount == 0);
	}
}
