/*
 * Drives the rewarded-video paths end to end: UI messages are sent through Host, then currency
 * balances, HUD labels and recorded analytics events are checked. Each test calls Boot first, and
 * absolute expectations such as 15 gold bars or 1 potion rely on the balances it leaves. Single on
 * the Ad Impression event means each test expects exactly one impression. Random rolls (flying box
 * gifts, fairy rewards) are repeated up to a bound until the wanted case appears.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Analytics;
using Xunit;

public class AdsTests : GameTest
{
    /// <summary>
    /// Activates the dialog's object, then calls Show on its cuUpcomingPrize and returns it, so
    /// tests can read its balance labels and its not-enough-currency dialog.
    /// </summary>
    static cuUpcomingPrize OpenUpcomingPrizeDialog()
    {
        cHud.refs.changeUpcomingDialog.SetActive(true);
        cuUpcomingPrize dialog = cHud.refs.changeUpcomingDialog.GetComponent<cuUpcomingPrize>();
        dialog.Show();
        return dialog;
    }

    [Fact]
    public void AVideoWatchedForMoreGoldBarsGrantsFifteen()
    {
        Boot();
        cuUpcomingPrize upcoming = OpenUpcomingPrizeDialog();
        // Picking gold bars before pressing the video button decides what the video grants, as the
        // impression's Reward Type checked below shows.
        Host.Send("change_prize_dlg_group", "ChangeGoldBarsClicked");
        Host.Send("watchVideoScript", "OnClick");
        // The balance and both HUD labels are only checked after one engine frame has run.
        EngineHost.Frames(1);

        Assert.Equal(15, cMasterPrefs.Instance.GoldBars);
        Assert.Equal("15", upcoming.usersGoldBars.text);
        Assert.Equal("15", cLabNotification.refs.goldBarsCount.text);
        // Single fails if the click logged no Ad Impression or more than one.
        var impression = Analytics.events.Single(e => e.Key == "Ad Impression").Value;
        Assert.Equal("GoldBars", impression["Reward Type"]);
        Assert.Equal("GetMoreHUD", impression["Location"]);

        // Calling the ads manager directly, without the dialog, covers the potions reward; the HUD
        // potions label must then read 1.
        cAdsManager.Instance.PlayRewardedVideo(AdPlacement.HUD, RewardType.Potions);
        Assert.Equal("1", cHud.refs.lblPotions.text);
    }

    [Fact]
    public void EachFlyingBoxGiftBeforeAnyVideoGrantsItsGiftAmount()
    {
        Boot();
        cMasterPrefs prefs = cMasterPrefs.Instance;
        // The order is coins, dollars, spin tokens, gold bars, and both gift and seen are indexed
        // in that same order.
        Func<int[]> balances = () => new[] { prefs.Coins, prefs.Dollars, prefs.SpinTokens, prefs.GoldBars };
        int[] gift = { 5, 2, 1, 5 };
        bool[] seen = new bool[4];
        // Each box grants one random kind. Up to 200 boxes are opened until all four kinds have
        // been seen, and the check after the loop fails if some kind never came up.
        for (int box = 0; box < 200 && seen.Contains(false); box++)
        {
            // A fresh FlyingBox object is made each round, so the OnClick message has a box to
            // reach.
            new GameObject("FlyingBox").AddComponent<cFlyingBox>();
            int[] before = balances();
            Host.Send("FlyingBox", "OnClick");
            // Example: coins going from 10 to 15 with the rest unchanged gives gained {5,0,0,0},
            // so kind is 0 and 5 must equal gift[0].
            int[] gained = balances().Zip(before, (a, b) => a - b).ToArray();
            // FindIndex gives -1 when no balance changed, and then gift[kind] throws, so a click
            // that grants nothing fails the test.
            int kind = Array.FindIndex(gained, g => g != 0);
            Assert.Equal(gift[kind], gained[kind]);
            Assert.Equal(1, gained.Count(g => g != 0));
            seen[kind] = true;
        }

        Assert.DoesNotContain(false, seen);
        // None of the 200 possible clicks may have logged an error.
        Assert.DoesNotContain(Debug.messages, m => m.StartsWith("[Error]"));
    }

    [Fact]
    public void TheFairyRollLeavesPotionsOutForTwoDaysAfterAPotionVideo()
    {
        Boot();
        // The last potion video is set just over two days back (2.01 days), which lets potions
        // come up in the fairy's roll.
        cMasterPrefs.Instance.VideoForPotionTimeStamp = cUtils.ConvertFromTimeToUnix(DateTime.Now.AddDays(-2.01));
        GameObject fairy = GameObject.Find("HudReferences").transform.Find("AdsConfirmationDlg").gameObject;
        cAdsConfirmationDlg confirmation = fairy.GetComponent<cAdsConfirmationDlg>();
        // A click on the fairy opens its dialog, which rolls the reward.
        for (int roll = 0; roll < 200 && cAdsOnFairy.currentRewardType != RewardType.Potions; roll++)
        {
            // The dialog is deactivated before each click so the click reopens it and rolls again;
            // up to 200 clicks are tried until potions come up.
            fairy.SetActive(false);
            Host.Send("Fairy", "OnClick");
        }
        Assert.Equal("the fairy bonus: 1 Potion", confirmation.RewardText.text);
        Assert.Equal("potion", confirmation.IconLeft.spriteName);
        Assert.Equal("potion", confirmation.IconRight.spriteName);

        // Watching grants one potion, resets the potion-video time stamp to now (within 5
        // seconds), and logs the impression at the Fairy location.
        Host.Send("FairyWatchVideoBtn", "OnClick");
        Assert.Equal(1, cMasterPrefs.Instance.InstantKarmaCount);
        Assert.Equal("1", cHud.refs.lblPotions.text);
        Assert.InRange(cUtils.ConvertFromTimeToUnix(DateTime.Now) - cMasterPrefs.Instance.VideoForPotionTimeStamp, 0, 5);
        Assert.Equal("Fairy", Analytics.events.Single(e => e.Key == "Ad Impression").Value["Location"]);

        // Just under two days (1.99) must keep potions out: 100 further rolls never give them.
        cMasterPrefs.Instance.VideoForPotionTimeStamp = cUtils.ConvertFromTimeToUnix(DateTime.Now.AddDays(-1.99));
        for (int roll = 0; roll < 100; roll++)
        {
            // Turning the dialog off and on rolls again without a click.
            fairy.SetActive(false);
            fairy.SetActive(true);
            Assert.NotEqual(RewardType.Potions, cAdsOnFairy.currentRewardType);
        }
    }

    [Fact]
    public void TheNotEnoughDialogOffersBucksOrGoldBars()
    {
        Boot();
        // Starting from 1 dollar, the bucks video leaves 3, so it grants 2.
        cMasterPrefs.Instance.Dollars = 1;
        cuUpcomingPrize upcoming = OpenUpcomingPrizeDialog();
        cHudNotEnoughCurrencyDialog needMore = upcoming.notEnoughCurrencyDlg;

        Host.Send("change_prize_dlg_group", "ChangeBucksClicked");
        Host.Send("watchVideoScript", "OnClick");
        Assert.Equal(3, cMasterPrefs.Instance.Dollars);
        Assert.Equal("3", upcoming.usersBucks.text);
        Host.Send("NotEnoughCurrencyDlg", "Close");
        Assert.False(needMore.gameObject.activeSelf);

        // Switching to gold bars also retargets the not-enough dialog's video script, checked
        // through its rewardType.
        Host.Send("change_prize_dlg_group", "ChangeGoldBarsClicked");
        Assert.Equal(RewardType.GoldBars, needMore.watchVideoScript.rewardType);
        pUIShopReferences shop = cHud.refs.shopKit.GetComponentInChildren<pUIShopReferences>(true);
        // Tab titles are placed at y = 0, -10, -20 and so on, so the shop's scroll target after
        // BuyMore is a known value, between -41 and -40.
        for (int tab = 0; tab < shop.tabTitles.Length; tab++)
        {
            shop.tabTitles[tab].transform.position = new Vector3(0f, -10f * tab, 0f);
        }
        // A coin-lab redirect is set before BuyMore; the assertions show BuyMore opens the shop
        // and replaces the redirect with the main menu.
        cUI.redirectOnCloseUI = cUI.UI.coinLab;
        Host.Send("NotEnoughCurrencyDlg", "BuyMore");

        Assert.Equal(cUI.UI.shop, cUI.activeId);
        Assert.Equal(cUI.UI.mainMenu, cUI.redirectOnCloseUI);
        Assert.InRange(shop.dragComp.GetComponent<SpringPosition>().target.y, -41f, -40f);
        Assert.False(needMore.gameObject.activeSelf);
    }
}
