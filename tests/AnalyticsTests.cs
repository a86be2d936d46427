/*
 * Checks what play reports to GameAnalytics and to Unity Analytics. This covers the bank-rate
 * event at the end of a play area, currency earned and consumed, and the coins-dropped event, all
 * of which are looked at after a pause. By then the session's coin counters read zero.
 */
using System.Linq;
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.Analytics;
using Xunit;

public class AnalyticsTests : GameTest
{
    [Fact]
    public void PlayEventsReachTheServicesWithTheirValues()
    {
        Boot();
        Host.Tap(240, 240);
        Host.Tap(240, 240);
        // Two taps, three collected coins and one side karma make up the session the expected
        // Bank_Rate=75 and Coins_Count 2 describe.
        for (int i = 0; i < 3; i++) cBanker.CollectCoin(0.5f);
        cBanker.CollectSideKarma();

        cAnalyticsInterface.PlayAreaEnd();
        cAnalyticsInterface.SoftCurrency(SoftCurrencyType.Bucks, 5);
        // A negative amount is reported as Consumed, with its absolute value 5.
        cAnalyticsInterface.SoftCurrency(SoftCurrencyType.GoldBars, -5);
        // All assertions run after the pause, including the one that finds the counters back at 0.
        EngineHost.Pause(true);

        Assert.Equal(new[] { "design:PlayArea:End:1:Bank_Rate=75", "design:Currency:Earned:Bucks=5", "design:Currency:Consumed:GoldBars=5" },
            GameAnalytics.events);
        var dropped = Analytics.events.Single(e => e.Key.EndsWith("Dropped"));
        Assert.Equal("5 Coins Dropped", dropped.Key);
        Assert.Equal("2", dropped.Value["Coins_Count"]);
        Assert.Equal(0, gSimulation.coinsDroppedPerSession);
        Assert.Equal(0, cAnalyticsInterface.coinsBanked);
        Assert.Equal(0, cAnalyticsInterface.coinsGuttered);
    }

    [Fact]
    public void NothingBankedGivesABankRateOfZero()
    {
        Boot();
        cBanker.CollectSideKarma();
        // With nothing banked, only a side karma collected, the rate reported is 0.
        cAnalyticsInterface.PlayAreaEnd();
        Assert.Equal(new[] { "design:PlayArea:End:1:Bank_Rate=0" }, GameAnalytics.events);
    }
}
