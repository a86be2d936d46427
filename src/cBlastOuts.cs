/*
 * Shows one shared HUD label as a "+N" pop-up and records until when it counts as showing. Every
 * typed method passes its text to Show, so all reward kinds use the same label and the same
 * one-second window.
 */
using UnityEngine;

/// <summary>
/// The floating "+N" label that shows what a collected coin gave, over the point where it fell
/// (xRatio across the table).
/// </summary>
public static class cBlastOuts
{
	const float SHOW_TIME = 1f;
	public static float showingUntil = 0f;

	static void Show(float xRatio, string text)
	{
		UILabel label = cHud.refs.blastOutLabel;
		label.text = "+" + text;
		// x is measured from the screen centre: xRatio 0.75 on an 800-pixel-wide screen gives
		// (0.75 - 0.5) * 800 = 200.
		label.transform.localPosition = new Vector3((xRatio - 0.5f) * Screen.width, 0f, 0f);
		NGUITools.SetActive(label.gameObject, true);
		// Each Show resets the window to one second from now.
		showingUntil = Time.time + SHOW_TIME;
	}

	/// <summary>
	/// True while another blast-out is still showing.
	/// </summary>
	public static bool CoinUp(float xRatio)
	{
		// Before any Show, showingUntil is 0, so this returns false; after a Show at time 3.2, it
		// returns true until 4.2.
		return Time.time < showingUntil;
	}

	public static void BonusCoinUp(float xRatio, string bars) { Show(xRatio, bars); }
	public static void PremiumCoinUp(float xRatio, string dollars) { Show(xRatio, dollars); }
	public static void XPCoinUp(float xRatio, string xp) { Show(xRatio, xp); }
	public static void KarmaCoinUp(float xRatio, string karma) { Show(xRatio, karma); }
	public static void PrizeCoinUp(float xRatio, string prizes) { Show(xRatio, prizes); }
	/// <summary>
	/// This one always shows "+25".
	/// </summary>
	public static void Coin25Up(float xRatio) { Show(xRatio, "25"); }
	public static void PotionUp(float xRatio, string potions) { Show(xRatio, potions); }
	public static void JokerCoinUp(float xRatio, string coins) { Show(xRatio, coins); }
	public static void BlitzCoinUp(float xRatio, string coins) { Show(xRatio, coins); }
	public static void PortalCoinUp(float xRatio, string seconds) { Show(xRatio, seconds); }
	public static void CometCoinUp(float xRatio, string comets) { Show(xRatio, comets); }
	public static void SpinTokenUp(float xRatio, string tokens) { Show(xRatio, tokens); }
	public static void PrizeWonUp(float xRatio, string prizes) { Show(xRatio, prizes); }
}
