/*
 * Shows a scale-in popup telling the player they lack gold bars or party bucks. Show picks the
 * shop tab, title and video reward from the dialog type, and BuyMore later opens the shop on that
 * saved tab and hides the popup.
 */
using UnityEngine;
/// <summary>
/// This class is ued to show HUD Not enough currency popup for GoldBars and Bucks
/// </summary>
public class cHudNotEnoughCurrencyDialog : MonoBehaviour
{
	public enum DialogType { goldBars = 0, bucks = 1 };
    DialogType type;
    /// <summary>
    /// Holds none until Show sets it, and BuyMore passes on whatever value it holds.
    /// </summary>
    ShopCameraSnapTabs shopTabToOpen = ShopCameraSnapTabs.none;
    public UILabel titleLbl;
    public TweenScale tweenScale;
    public eWatchVideoClick watchVideoScript;

    string NOT_ENOUGH_GOLDBARS = "NEED MORE GOLD BARS?";
    string NOT_ENOUGH_BUCKS = "NEED MORE PARTY BUCKS?";


    public void Show(DialogType dialogType) {
        type = dialogType;
        watchVideoScript.placement = AdPlacement.GetMoreHUD;  
        if (type == DialogType.goldBars) {
            shopTabToOpen = ShopCameraSnapTabs.snapGoldBar;
            titleLbl.text = NOT_ENOUGH_GOLDBARS;
            watchVideoScript.rewardType = RewardType.GoldBars;
        }
        else{
            shopTabToOpen = ShopCameraSnapTabs.snapBucks;
            titleLbl.text = NOT_ENOUGH_BUCKS;
            watchVideoScript.rewardType = RewardType.Bucks;
        }
        gameObject.SetActive(true);
        // Resetting before Play restarts the scale animation from its start each time the popup
        // reopens.
        tweenScale.Reset();
        tweenScale.Play(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    public void BuyMore()
    {
        cShop.SetCameraSnap(shopTabToOpen);
        cUI.redirectOnCloseUI = cUI.UI.mainMenu;
        gSimulation.isMenuOpened = false;
        gSimulation.isMenuRedirected = false;
        cUI.SetUI(cUI.UI.shop);
        Close();
    }



}
