using UnityEngine;

/// <summary>
/// The HUD of a table scene, on its "HudReferences" object: counters, bars, the screen kits and
/// the dialogs.
/// </summary>
public class pHudReferences : MonoBehaviour
{
	public GameObject mainMenuKit, shopKit, coinLabKit;
	public UILabel lblCoins, lblCounter, lblLevel, lblCoinScore, lblPotions, lblQuestCounter;
	public UIFilledSprite xpBar, karmaFill, prizeDropperBar;
	public UISprite nextPrizeSprite, karmaIcon;
	public GameObject[] limiterIcons;
	public GameObject tapHere, karmaTutorialArrow;
	public GameObject coinShopBuzz, limiterBuzz, coinCounterGlow, karmaBarGlow, prizeChangeGlow, regenAnim, regenAnimMax;
	public UILabel blastOutLabel;
	public GameObject levelUpDialog, needCoinsDialog, instantKarmaDialog, karmaPowerLockedDialog, changeUpcomingDialog;
	public GameObject networkDialog, errorDialog, waiter, zombieWarning, rateUsDialog, menuDialog;
	public UILabel lblLevelUp, lblError, lblKarmaDlgPotions;
	public GameObject karmaDlgBuyBtn;
}
