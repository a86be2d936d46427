/*
 * Drives the coin-pusher table through screen taps, frame stepping and direct cBanker collect
 * calls, then checks prefs, HUD labels, spawned table items and prize slots. Host.Tap takes screen
 * pixels, which the game turns into drop positions on the table, and the cBanker calls act as
 * items landing in the bank or the gutters. Each test boots fresh, starting from 100 coins.
 */
using UnityEngine;
using Xunit;

public class TableTests : GameTest
{
    static cMasterPrefs Prefs { get { return cMasterPrefs.Instance; } }

    /// <summary>
    /// Positions are compared to three decimal places, and every dropped coin is expected at height
    /// 0.4.
    /// </summary>
    static void At(float x, float z, GameObject coin)
    {
        Assert.Equal(x, coin.transform.position.x, 3);
        Assert.Equal(0.4f, coin.transform.position.y, 3);
        Assert.Equal(z, coin.transform.position.z, 3);
    }

    static bool Replayed(GameObject effect)
    {
        // An effect counts as replayed when its UITweener has been enabled again.
        return effect.GetComponent<UITweener>().enabled;
    }

    [Fact]
    public void ATapDropsACoinAndWhatFallsInIsBanked()
    {
        Boot();
        // Of the three taps, two drop coins and the third is refused by its position, yet all
        // three raise limiterCount; so coins fall by 2 and two items lie on the table.
        Host.Tap(240, 240);
        Host.Tap(470, 350); // x 2.875, z -0.625: clamped to the drop area
        Host.Tap(240, 384); // z -0.2: beyond dropMaxZ + dropZAllowedOffset

        Assert.Equal(98, Prefs.Coins);
        Assert.Equal("98", cHud.refs.lblCoins.text);
        Assert.Equal(3, gSimulation.limiterCount);
        Assert.Equal(2, gSimulation.coinsDroppedPerSession);
        Assert.Equal(2, cSpawner.tableItems.Count);
        At(0f, -2.5f, cSpawner.tableItems[0]);
        At(2f, -1.5f, cSpawner.tableItems[1]);

        // Stepping 60 frames with no tap raises limiterCount from 3 to 5.
        EngineHost.Frames(60);
        Assert.Equal(5, gSimulation.limiterCount);

        // One banked coin adds 1 each to coins, score, prize dropper coins, XP and the banked
        // analytics counter.
        cBanker.CollectCoin(0.5f);
        Assert.Equal(99, Prefs.Coins);
        Assert.Equal(1, Prefs.CoinScore);
        Assert.Equal(1, Prefs.PrizeDropperCoins);
        Assert.Equal(1, Prefs.XP);
        Assert.Equal(1, cAnalyticsInterface.coinsBanked);

        // A collision with the first coin on Slot_2 records that coin as prizeSlot2 and leaves
        // prizeSlot1 empty.
        GameObject.Find("Slot_2").SendMessage("OnCollisionEnter", new Collision(cSpawner.tableItems[0]));
        Assert.Same(cSpawner.tableItems[0], cSlot.prizeSlot2);
        Assert.Null(cSlot.prizeSlot1);
    }

    [Fact]
    public void TapsAreRefusedOffTheMenuOrWithoutShotsOrCoinsAndAdsLoadAtTwenty()
    {
        Boot();
        cUI.SetUI(cUI.UI.shop);
        Host.Tap(240, 240); // only the main menu takes taps
        Assert.Empty(cSpawner.tableItems);
        cUI.SetUI(cUI.UI.mainMenu);
        EngineHost.Frames(120);
        // After 120 frames, six taps give only five coins: the sixth is refused and buzzes the
        // limiter rather than the coin shop.
        for (int i = 0; i < 6; i++) Host.Tap(240, 240);
        Assert.Equal(5, cSpawner.tableItems.Count);
        Assert.Equal(95, Prefs.Coins);
        Assert.True(Replayed(cHud.refs.limiterBuzz));
        Assert.False(Replayed(cHud.refs.coinShopBuzz));

        // With 1 coin, the first tap drops it and the next finds none and buzzes the coin shop;
        // the need-coins dialog appears only on a tap after another 120 frames.
        Prefs.Coins = 1;
        EngineHost.Frames(120);
        Host.Tap(240, 240);
        Host.Tap(240, 240); // no coins, limiter 4: buzz only
        Assert.Equal(6, cSpawner.tableItems.Count);
        Assert.True(Replayed(cHud.refs.coinShopBuzz));
        Assert.False(cHud.refs.needCoinsDialog.activeSelf);
        EngineHost.Frames(120);
        Host.Tap(240, 240);
        Assert.True(cHud.refs.needCoinsDialog.activeSelf);
        Assert.Equal(6, cSpawner.tableItems.Count);

        AdNetwork.Show("rewardedVideo", null);
        // Starting from 21 coins, the first tap leaves 20 and the rewarded ad is still not ready;
        // after the next tap it is ready.
        Prefs.Coins = 21;
        Host.Tap(240, 240);
        Assert.False(AdNetwork.IsReady("rewardedVideo"));
        Host.Tap(240, 240);
        Assert.True(AdNetwork.IsReady("rewardedVideo"));
    }

    [Fact]
    public void RegenAddsOneCoinEachCountdownUpToTheCap()
    {
        Boot();
        // Starting two below the cap, one countdown adds a coin and the next reaches the cap,
        // which replays the max animation.
        int max = cData.GetRegenMax();
        Prefs.Coins = max - 2;
        RunSeconds(31.5f); // 30 after the first second, 0 at 31 s
        Assert.Equal(max - 1, Prefs.Coins);
        Assert.Equal("1", cHud.refs.lblCounter.text);

        RunSeconds(62f); // a cycle is 31 s
        Assert.Equal(max, Prefs.Coins);
        Assert.True(Replayed(cHud.refs.regenAnimMax));
    }

    [Fact]
    public void BankedXPRaisesTheLevelAsFarAsItReaches()
    {
        Boot();
        // Each banked coin adds 1 XP, so 29 becomes 30, which reaches level 2 and opens the
        // level-up dialog.
        Prefs.XP = 29;
        cBanker.CollectCoin(0.5f);
        Assert.Equal(2, Prefs.Level);
        Assert.Equal("2", cHud.refs.lblLevelUp.text);
        Assert.True(cHud.refs.levelUpDialog.activeSelf);

        Prefs.XP = 265;
        cBanker.CollectXPCoin(0.5f); // +5: past levels 3 (120) and 4 (270)
        Assert.Equal(4, Prefs.Level);
        Assert.Equal("4", cHud.refs.lblLevel.text);
    }

    [Fact]
    public void EachSpecialCoinGrantsWhatItCarries()
    {
        Boot();
        cBanker.CollectBonusCoin(0.5f);
        Assert.Equal("+" + Prefs.GoldBars, cHud.refs.blastOutLabel.text); // 1, or 2 one time in ten
        cBanker.CollectPremiumCoin(0.5f);
        cBanker.CollectPotion(0.5f);
        cBanker.CollectSpinToken(0.5f);
        cBanker.CollectCoin25(0.5f);
        cBanker.CollectCoin(0.5f); // a blast-out is showing: not banked
        // Dollars are the starting 10 plus 1 from the premium coin, and coins are 100 plus 25 from
        // Coin25, because the plain coin was skipped.
        Assert.Equal(11, Prefs.Dollars);
        Assert.Equal("1", cHud.refs.lblPotions.text);
        Assert.Equal(1, Prefs.SpinTokens);
        Assert.Equal(125, Prefs.Coins);

        cBanker.CollectPrizeCoin(0.5f);
        cBanker.CollectBlitzCoin(0.5f);
        cBanker.CollectJokerCoin(0.5f);
        cBanker.CollectCometCoin(0.5f);
        Assert.Equal(1 + 5 + 2 + 1, cSpawner.tableItems.Count); // a prize, 5 blitz coins, 2 joker coins, a comet
        cBanker.CollectPortalCoin(0.5f);
        // The portal lasts 10 seconds from the current Time.time.
        Assert.Equal(Time.time + 10, cTable.portalEndStamp);
        Assert.Equal(35, Prefs.XP); // 7 special coins, 5 XP each

        cBanker.CollectKarmaCoin(0.5f);
        // A karma coin fills 5 and each side karma adds 0.5, giving 6 after two; both side karmas
        // are counted as guttered.
        Assert.Equal(5f, cTableCurrentKarmas.GetKarmaFillForCurrentTable());
        cBanker.CollectSideKarma();
        cBanker.CollectSideKarma();
        Assert.Equal(6f, cTableCurrentKarmas.GetKarmaFillForCurrentTable());
        Assert.Equal(2, cAnalyticsInterface.coinsGuttered);

        cBanker.CollectPrize(3, 1, 0.5f);
        // The prize collected with ids 3 and 1 is counted under table 0.
        Assert.Equal(1, cPrizeData.GetCountForPrizeWithColor(0, 3, 1));
    }
}
