/*
 * Tests the change-upcoming-prize dialog opened from the HUD's next-prize button, where bucks
 * reroll the next prize and gold bars buy the prize still needed. Buttons are pressed through
 * Host.Send with a message name. NextSprite derives the expected sprite from cNextBarPrize, so the
 * assertions follow whichever prize the game picked. RunSeconds steps time so that the dialog's
 * delayed refresh and the prize box animation can finish.
 */
using UnityEngine;
using Xunit;

public class UpcomingPrizeTests : GameTest
{
    // The HUD's next-prize button activates the dialog and shows it.
    static cuUpcomingPrize Open()
    {
        Host.Send("NextPrizeBtn", "OnClick");
        return cHud.refs.changeUpcomingDialog.GetComponent<cuUpcomingPrize>();
    }

    static string NextSprite()
    {
        // Looks up the table 0 sprite for the next prize's id and color.
        mNextPrize next = cNextBarPrize.GetNextPrize();
        return cQuestCard.GetPrizeSpriteName(0, next.prizeId, next.prizeColor);
    }

    [Fact]
    public void ShowPricesTheNeededPrizeAndBucksChangeTheNextPrize()
    {
        Boot();
        cMasterPrefs.Instance.GoldBars = 4;
        cuUpcomingPrize upcoming = Open();

        // With 4 gold bars the needed prize is priced at 25 and its price is shown, and the
        // starting 10 bucks appear beside them.
        Assert.Equal(NextSprite(), upcoming.topNonQuestPrizeSprite.spriteName);
        Assert.Equal("25", upcoming.reqGoldBar.text);
        Assert.True(upcoming.reqGoldBar.gameObject.activeSelf);
        Assert.False(upcoming.noMoreLeftLabelBottom.activeSelf);
        Assert.Equal(1, upcoming.prizeBox.transform.childCount);
        Assert.Equal("4", upcoming.usersGoldBars.text);
        Assert.Equal("10", upcoming.usersBucks.text);

        mNextPrize before = cNextBarPrize.GetNextPrize();
        // The bucks change costs 3, from 10 down to 7, picks a different next prize and disables
        // the buy button until the refresh.
        Host.Send("change_prize_dlg_group", "ChangeBucksClicked");

        Assert.Equal(7, cMasterPrefs.Instance.Dollars);
        Assert.Equal("7", upcoming.usersBucks.text);
        Assert.NotEqual(before, cNextBarPrize.GetNextPrize());
        Assert.False(upcoming.topNonQuestPrizeBuyBtn.GetComponent<Collider>().enabled);

        // After about a second the dialog sprite, the HUD sprite and the buy button all catch up
        // with the new prize.
        RunSeconds(1.1f);
        Assert.Equal(NextSprite(), upcoming.topNonQuestPrizeSprite.spriteName);
        Assert.True(upcoming.topNonQuestPrizeBuyBtn.GetComponent<Collider>().enabled);
        Assert.Equal(NextSprite(), cHud.refs.nextPrizeSprite.spriteName);

        Host.Send("change_prize_dlg_group", "CloseClicked");
        Assert.False(cHud.refs.changeUpcomingDialog.activeSelf);
    }

    [Fact]
    public void GoldBarsBuyTheNeededPrizeOnlyWhenThereAreEnough()
    {
        Boot();
        cMasterPrefs.Instance.GoldBars = 24;
        cuUpcomingPrize upcoming = Open();
        mNextPrize before = cNextBarPrize.GetNextPrize();

        // The prize box waits for a buy: nothing animates it while the dialog is only open.
        RunSeconds(2f);
        Assert.True(upcoming.prizeBox.activeSelf);
        Assert.Equal(1, upcoming.prizeBox.transform.childCount);

        // Holding 24 of the 25 needed is one short, so the need-more dialog opens and neither the
        // gold bars nor the next prize change.
        Host.Send("change_prize_dlg_group", "ChangeGoldBarsClicked");

        Assert.True(upcoming.notEnoughCurrencyDlg.gameObject.activeSelf);
        Assert.Equal("NEED MORE GOLD BARS?", upcoming.notEnoughCurrencyDlg.titleLbl.text);
        Assert.Equal(24, cMasterPrefs.Instance.GoldBars);
        Assert.Equal(before, cNextBarPrize.GetNextPrize());
        Host.Send("change_prize_dlg_group", "NeedMoreCloseClicked");
        Assert.False(upcoming.notEnoughCurrencyDlg.gameObject.activeSelf);

        // With 30 gold bars the buy spends 25, leaving 5, sets the next prize to id 1 and color 0,
        // and logs the buy event.
        cMasterPrefs.Instance.GoldBars = 30;
        Host.Send("change_prize_dlg_group", "ChangeGoldBarsClicked");

        Assert.Equal(5, cMasterPrefs.Instance.GoldBars);
        Assert.Equal(1, cNextBarPrize.GetNextPrize().prizeId);
        Assert.Equal(0, cNextBarPrize.GetNextPrize().prizeColor);
        Assert.True(Logged("PlayArea:NextPrize:Buy"));
        Assert.True(upcoming.buyBtnGoldBarD.activeSelf);

        // The prize slides for 0.3 s, then its tween calls AnimateBox, which hides the box 0.8 s later.
        RunSeconds(1f);
        // The box still shows at 1 s, since 0.3 plus 0.8 is 1.1 s; by 1.2 s it is hidden and
        // empty.
        Assert.True(upcoming.prizeBox.activeSelf);
        RunSeconds(0.2f);
        Assert.False(upcoming.prizeBox.activeSelf);
        Assert.Equal(0, upcoming.prizeBox.transform.childCount);
        Assert.True(upcoming.topQuestPrizeWidParent.activeSelf);
    }

    [Fact]
    public void TooFewBucksAndNoNeededPrizeShowTheirDialogs()
    {
        Boot();
        cMasterPrefs.Instance.Dollars = 2;
        var prizes = cMasterPrefs.Instance.GetTablePrizes(0);
        // Giving table 0 one each of prizes 1, 4 and 7 leaves no needed prize, so the gold bar buy
        // and its price are hidden.
        prizes[1].yellowCount = 1;
        prizes[4].blueCount = 1;
        prizes[7].redCount = 1;
        cuUpcomingPrize upcoming = Open();

        Assert.True(upcoming.noMoreLeftLabelBottom.activeSelf);
        Assert.False(upcoming.buyBtnGoldBarE.activeSelf);
        Assert.False(upcoming.reqGoldBar.gameObject.activeSelf);

        mNextPrize before = cNextBarPrize.GetNextPrize();
        // With 2 bucks the reroll is refused: the need-more bucks dialog opens and neither the
        // balance nor the next prize changes.
        Host.Send("change_prize_dlg_group", "ChangeBucksClicked");

        Assert.Equal("NEED MORE PARTY BUCKS?", upcoming.notEnoughCurrencyDlg.titleLbl.text);
        Assert.Equal(2, cMasterPrefs.Instance.Dollars);
        Assert.Equal(before, cNextBarPrize.GetNextPrize());
    }
}
