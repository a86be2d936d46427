/*
 * Tests the instant-karma potion: spending one to start a chosen karma power at once, the
 * analytics it sends, and the power stopping after its duration. It also covers a locked power,
 * which opens its own dialog and leaves the potion unspent.
 */
using GameAnalyticsSDK;
using UnityEngine;
using Xunit;

public class KarmaTests : GameTest
{
    [Fact]
    public void APotionLaunchesTheChosenPowerWithFullKarma()
    {
        Boot();
        cMasterPrefs.Instance.InstantKarmaCount = 2;
        cInstantKarma.ShowInstantKarmaDialog();
        Assert.True(cHud.refs.instantKarmaDialog.activeSelf);
        // Opening the dialog logs a Try event carrying the karma value 100.
        Assert.Contains("design:PlayArea:Karma:Try=100", GameAnalytics.events);

        // Power 3 starts Mega Doze: one potion is spent, the dialog closes and the table's karma
        // fill drops to 0 with type 3.
        cInstantKarma.GetInstantKarma(3);

        Assert.Equal(1, cMasterPrefs.Instance.InstantKarmaCount);
        Assert.False(cHud.refs.instantKarmaDialog.activeSelf);
        Assert.Equal(0f, cTableCurrentKarmas.GetKarmaFillForCurrentTable());
        Assert.Equal(3, cTableCurrentKarmas.GetKarmaTypeForCurrentTable());
        Assert.True(cTable.isMegaDozerActive());
        Assert.Contains("design:PlayArea:Karma:Mega Doze", GameAnalytics.events);

        // A second request while the power runs spends nothing, so the count stays 1.
        cInstantKarma.GetInstantKarma(3);
        Assert.Equal(1, cMasterPrefs.Instance.InstantKarmaCount);

        // The power still runs 0.5 s before its duration ends and has stopped 0.1 s after it.
        RunSeconds(cData.GetKarmaPowerDuration(3) - 0.5f);
        Assert.True(cTable.isMegaDozerActive());
        RunSeconds(0.6f);
        Assert.False(cTable.isMegaDozerActive());
        // Once it has ended, karma fills again: one side karma gives 6.
        cBanker.CollectSideKarma();
        Assert.Equal(6f, cTableCurrentKarmas.GetKarmaFillForCurrentTable());
    }

    [Fact]
    public void ALockedPowerShowsTheLockedDialogAndKeepsThePotion()
    {
        Boot();
        cMasterPrefs.Instance.InstantKarmaCount = 1;
        cInstantKarma.ShowInstantKarmaDialog();

        // Power 5 is still locked after Boot, so the locked dialog opens and only the Try event is
        // logged.
        cInstantKarma.GetInstantKarma(5);

        Assert.Equal(mHudDialogs.DialogId.karmaPowerLocked, cHudDialogs.currentDialogId);
        Assert.True(cHud.refs.karmaPowerLockedDialog.activeSelf);
        Assert.Equal(1, cMasterPrefs.Instance.InstantKarmaCount);
        Assert.False(cTable.isTornadoActive());
        Assert.DoesNotContain(GameAnalytics.events, e => e.StartsWith("design:PlayArea:Karma:") && !e.Contains("Try"));
    }
}
