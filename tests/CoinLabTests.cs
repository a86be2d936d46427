/*
 * Exercises the coin lab: building its slot rows when opened, starting research that spends prize
 * recipes, finishing research once its saved start is old enough, paying bucks for speed-ups and
 * instant upgrades, and queuing lab notifications. Prize counts are set directly on the master
 * prefs. Timing is controlled by rewriting the saved research start in EncPlayerPrefs instead of
 * waiting. Slot indexes start at 0 and upgrade ids at 1, so Slot(0) shows chip 1 and Slot(3) chip
 * 4.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class CoinLabTests : GameTest
{
    static pSlotReferences Slot(int index) { return cCoinLab.refs.coin_slot_set[index].GetComponent<pSlotReferences>(); }

    /// <summary>
    /// Each argument is an index into the table's prize list, so GivePrizes(0, 1, 5, 8) adds one
    /// yellow to prize 1, one blue to prize 5 and one red to prize 8.
    /// </summary>
    static void GivePrizes(int table, int yellow, int blue, int red)
    {
        var prizes = cMasterPrefs.Instance.GetTablePrizes(table);
        prizes[yellow].yellowCount++;
        prizes[blue].blueCount++;
        prizes[red].redCount++;
    }

    // The saved research start, moved back as if the research had run that long.
    static void StartedSecondsAgo(UpgradeType type, int id, int seconds)
    {
        mUpgradeState u = cUpgradesData.GetUpgrade(type, id);
        // The saved value is level, slot state and start time joined by commas, with the time as
        // DateTime.ToBinary; only the time is changed.
        EncPlayerPrefs.SetString("Upgrade_" + type + "_" + id, u.upgradelevel + "," + u.slotState + "," + DateTime.Now.AddSeconds(-seconds).ToBinary());
    }

    [Fact]
    public void OpeningTheLabBuildsTheChipSlotsAndAResearchConsumesTheRecipe()
    {
        Boot();
        // After StartResearch(1) the count for prize 1 with color 0 is back to 0, showing the
        // research spent these prizes.
        GivePrizes(0, 1, 5, 8);

        cUI.SetUI(cUI.UI.coinLab);

        Assert.Equal("Level 0", Slot(0).lblLevel.text);
        Assert.True(Slot(0).checks.All(c => c.activeSelf));
        Assert.True(Slot(0).btnResearch.activeInHierarchy);
        Assert.Equal("2", Slot(0).lblInstantCost.text);
        Assert.True(Slot(0).bgNeon.activeSelf);
        Assert.Equal("0/1", Slot(1).lblCount1.text);
        Assert.Equal("10", cCoinLab.refs.dollars.text);
        Assert.Equal(11, cCoinLab.refs.chipTabOutline.depth);
        Assert.Equal(1200f, cCoinLab.refs.draggable_camera.transform.localPosition.y);

        // Starting research spends the recipe, marks chip 1 Active, shows the started notification
        // and returns to the main menu.
        cCoinLab.StartResearch(1);

        Assert.Equal(0, cPrizeData.GetCountForPrizeWithColor(0, 1, 0));
        Assert.Equal((int)LabSlotState.Active, cUpgradesData.GetUpgradeState(UpgradeType.Chip, 1));
        Assert.True(cLabNotification.refs.bgStarted.activeSelf);
        Assert.Equal("BONUS\nCHIP", cLabNotification.refs.title.text);
        Assert.False(cTutorialData.IsTutorialStepInComplete(TutorialSteps.tStepUpgradeStarted));
        Assert.Equal(cUI.UI.mainMenu, cUI.activeId);

        cUI.SetUI(cUI.UI.coinLab);
        Assert.True(Slot(0).fillBar.activeSelf);
        // Reopened, the running research shows a speed-up cost of 1, where the instant cost before
        // starting was 2.
        Assert.Equal("1", Slot(0).lblSpeedUpCost.text);

        // The prizes given do not cover chip 2's recipe, so the need-recipe dialog opens and its
        // state stays 0.
        cCoinLab.StartResearch(2);
        Assert.True(cCoinLab.refs.dlgNeedRecipeRegular[0].activeSelf);
        Assert.Equal(0, cUpgradesData.GetUpgradeState(UpgradeType.Chip, 2));
    }

    [Fact]
    public void TabsInfoTextAndCameraOffsetFollowTheButtons()
    {
        Boot();
        // Opening on the karma tab at id 6 puts the camera at y 208, against 1200 on the chip tab
        // in the test above.
        cCoinLab.SetTabToOpen(UpgradeType.Karma, 6);
        cUI.SetUI(cUI.UI.coinLab);

        Assert.Equal(208f, cCoinLab.refs.draggable_camera.transform.localPosition.y);
        Assert.True(cCoinLab.refs.karma_slot_set[0].activeSelf);
        Assert.False(cCoinLab.refs.coin_slot_set[0].activeSelf);
        Assert.True(cCoinLab.refs.karma_slot_set[5].GetComponent<pSlotReferences>().btnQuest.activeSelf);

        cCoinLab.SetTab(UpgradeType.Special);
        Assert.Equal(11, cCoinLab.refs.specialTabOutline.depth);
        Assert.Equal(0.5f, cCoinLab.refs.karmaTab.alpha);
        Assert.False(cCoinLab.refs.karma_slot_set[0].activeSelf);
        Assert.Equal("Level 0", cCoinLab.refs.special_slot_set[2].GetComponent<pSlotReferences>().lblLevel.text);

        // Info index 3 is the blitz chip's text.
        cCoinLab.ShowInfoDialog(3);
        Assert.True(cCoinLab.refs.infoDialog.activeSelf);
        Assert.StartsWith("A Blitz Chip", cCoinLab.refs.infoText.GetComponent<UILabel>().text);
    }

    [Fact]
    public void ResearchCompletesOnTheTickAfterItsTimeAndChipsAfterFiveSecondsInTheTutorial()
    {
        Boot();
        GivePrizes(0, 6, 10, 3);
        GivePrizes(0, 1, 5, 8);
        cUI.SetUI(cUI.UI.coinLab);
        cCoinLab.StartResearch(1); // the tutorial goes back to the main menu
        cUI.SetUI(cUI.UI.coinLab);
        cCoinLab.SetTab(UpgradeType.Karma);
        cCoinLab.StartResearch(2);
        // 50 seconds back is short of the research time: 70 frames later the level is still 0 and
        // the timer shows under a minute.
        StartedSecondsAgo(UpgradeType.Karma, 2, 50);
        EngineHost.Frames(70);

        pSlotReferences quake = cCoinLab.refs.karma_slot_set[1].GetComponent<pSlotReferences>();
        Assert.Equal(0, cUpgradesData.GetUpgradeLevel(UpgradeType.Karma, 2));
        Assert.StartsWith("00:00:", quake.lblTime.text);

        // 60 seconds back is enough, and the next 70 frames bring level 1 and an instant cost of
        // 4.
        StartedSecondsAgo(UpgradeType.Karma, 2, 60);
        EngineHost.Frames(70);

        Assert.Equal(1, cUpgradesData.GetUpgradeLevel(UpgradeType.Karma, 2));
        Assert.Equal("Level 1", quake.lblLevel.text);
        Assert.Equal("4", quake.lblInstantCost.text);
        Assert.True(Logged("Power Upgraded"));

        cCoinLab.SetTab(UpgradeType.Chip);
        // Five seconds back already completes chip 1 here.
        StartedSecondsAgo(UpgradeType.Chip, 1, 5);
        EngineHost.Frames(70);
        Assert.Equal(1, cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 1));
        Assert.Equal("Level 1", Slot(0).lblLevel.text);
    }

    [Fact]
    public void UpgradesForBucksNeedEnoughBucks()
    {
        Boot();
        cMasterPrefs.Instance.Dollars = 0;
        cUI.SetUI(cUI.UI.coinLab);

        // With 0 bucks the speed-up opens the need-dollars dialog and sets the scroller's event
        // mask to 0; nothing is paid and the level stays 0.
        cCoinLab.DoSpeedUpUpgrade(1);

        Assert.True(cCoinLab.refs.dlgNeedDollarsRegular[0].activeSelf);
        Assert.Equal(0, cCoinLab.refs.camScroller.eventReceiverMask);
        Assert.Equal(0, cMasterPrefs.Instance.Dollars);
        Assert.Equal(0, cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 1));

        // Closing the dialog hides it and gives the scroller a nonzero mask again.
        cCoinLab.DialogClosed();
        Assert.False(cCoinLab.refs.dlgNeedDollarsTweenables[0].activeSelf);
        Assert.NotEqual(0, cCoinLab.refs.camScroller.eventReceiverMask);

        cMasterPrefs.Instance.Dollars = 10;
        // From 10 bucks the instant upgrade of chip 4 costs 2, leaving 8, and adds one child under
        // the slot's icon.
        cCoinLab.DoInstantUpgrade(4);

        Assert.Equal(8, cMasterPrefs.Instance.Dollars);
        Assert.Equal(1, cUpgradesData.GetUpgradeLevel(UpgradeType.Chip, 4));
        Assert.Equal("Level 1", Slot(3).lblLevel.text);
        Assert.Equal(1, Slot(3).imgIcon.transform.childCount);
        Assert.True(cLabNotification.refs.bgCompleted.activeSelf);
        Assert.Equal("KARMA\nCHIP", cLabNotification.refs.title.text);
    }

    [Fact]
    public void NotificationsShowOneAtATimeInTheirOrder()
    {
        Boot();
        pLabNotifications n = cLabNotification.refs;

        // The first notification shows at once; the two offers wait in the queue behind it.
        cLabNotification.ShowNotification(UpgradeType.Special, 2, 3, true);
        cLabNotification.showOfferNotification(50, RewardType.Coins);
        cLabNotification.showOfferNotification(2, RewardType.Potions);

        Assert.Equal("REGEN MAX", n.title.text);
        Assert.True(n.tutorialInfoGroup.activeSelf);
        // At 5.5 s the first notification is still up, and the offer notification is hidden.
        RunSeconds(5.5f);
        Assert.False(n.tweenOfferNotification.gameObject.activeSelf);

        // By 6.5 s the coins offer shows and only the potions offer is left in the queue.
        RunSeconds(1f);
        Assert.True(n.tweenOfferNotification.gameObject.activeSelf);
        Assert.True(n.coinsOffer.activeSelf);
        Assert.Equal("50", n.coinsCount.text);
        Assert.Single(cLabNotification.queue);

        // At 9.5 s the coins offer is still up; by 10.5 s the potions offer has replaced it.
        RunSeconds(3f);
        Assert.False(n.potionsOffer.activeSelf);
        RunSeconds(1f);
        Assert.True(n.potionsOffer.activeSelf);
        Assert.Equal("2", n.potionsCount.text);

        // Four seconds later the whole notification is hidden and notificationBusy is false.
        RunSeconds(4f);
        Assert.False(cLabNotification.uiLabNotification.activeSelf);
        Assert.False(cLabNotification.notificationBusy);
    }
}
