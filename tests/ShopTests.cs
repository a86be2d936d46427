/*
 * Exercises the in-app purchase shop through its public buy methods, checking balances, saved
 * prefs, HUD state and the analytics event strings each path records. Every test boots first, and
 * most open the shop screen through cUI.SetUI so that cShop.refs exists before any buy is
 * attempted. StoreStandIn decides how the store answers: unless AnswerNextPurchasePaid is called
 * first, a request stays unpaid, and purchasesEnabled together with gSimulation.platform chooses
 * which refusal text appears. Balances start at 100 coins and 10 bucks, and the expected numbers
 * build on those.
 */
using System.Linq;
using GameAnalyticsSDK;
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{

    /// <summary>
    /// Boots and then switches to the shop screen in that order; cShop.refs is filled only while
    /// the shop UI is up, and a later test shows it is null again after leaving.
    /// </summary>
    void OpenShop()
    {
        Boot();
        cUI.SetUI(cUI.UI.shop);
    }

    [Fact]
    public void AnUnpaidPurchaseGrantsNothing()
    {
        OpenShop();
        // No paid answer was queued, so the request stays unpaid: coins remain at 100, the waiter
        // is hidden again and a Cancel event carries the one recorded request.
        cShop.Buy300Coins();

        Assert.Equal(100, cMasterPrefs.Instance.Coins);
        Assert.Equal(0, cMasterPrefs.Instance.TotalIAPCount);
        Assert.False(cHud.refs.waiter.activeSelf);
        Assert.Contains("design:Bank:IAP:Cancel:" + StoreStandIn.requests.Single(), GameAnalytics.events);
    }

    [Fact]
    public void AStoreThatCannotSellSaysWhy()
    {
        OpenShop();
        // With purchases disabled, each buy is refused before it reaches the store, so only the
        // platform picks the text: first the default one, then Amazon, then iOS; once connectivity
        // is lost, the internet-required dialog opens instead.
        StoreStandIn.purchasesEnabled = false;
        cShop.Buy650Coins();
        Assert.StartsWith("Please sign in to your Google account", cHud.refs.lblError.text);
        gSimulation.platform = gSimulation.Platform.Amazon;
        cShop.Buy30Bucks();
        Assert.StartsWith("Your purchase could not be completed", cHud.refs.lblError.text);
        // Two Failed events have been logged by this point, one for each of the first two
        // refusals.
        Assert.Equal(2, GameAnalytics.events.Count(e => e.StartsWith("design:Bank:IAP:Failed")));
        gSimulation.platform = gSimulation.Platform.iOS;
        cShop.Buy15Tokens();
        Assert.StartsWith("In-App Purchases are disabled", cHud.refs.lblError.text);
        Application.internetReachability = NetworkReachability.NotReachable;
        cShop.Buy4Potions();
        Assert.Equal(mHudDialogs.DialogId.internetRequired, cHudDialogs.currentDialogId);

        // None of the refusals reached the store, so no request was recorded and none of the four
        // balances moved from its start.
        Assert.Empty(StoreStandIn.requests);
        Assert.Equal(new[] { 100, 10, 0, 0 }, new[] { cMasterPrefs.Instance.Coins, cMasterPrefs.Instance.Dollars,
            cMasterPrefs.Instance.SpinTokens, cMasterPrefs.Instance.InstantKarmaCount });
    }

    [Fact]
    public void APaidCoinsPurchaseIsGrantedAndSaved()
    {
        OpenShop();
        // With the sale cleared, the 300-coin product keeps its full price of 499 cents, which the
        // business events check.
        cShop.sale = cShop.Sale.none;
        StoreStandIn.AnswerNextPurchasePaid();
        cShop.Buy300Coins();
        StoreStandIn.AnswerNextPurchasePaid();
        cShop.Buy300Coins();

        // Two paid buys of 300 on top of the starting 100 give 700; each purchase adds 5 to
        // TotalIAPCount, while the paid-user event is sent only once.
        Assert.Equal(700, cMasterPrefs.Instance.Coins);
        Assert.Equal(10, cMasterPrefs.Instance.TotalIAPCount);
        Assert.Equal("700", cShop.refs.lblCoins.text);
        Assert.False(cHud.refs.waiter.activeSelf);
        Assert.Single(GameAnalytics.events, e => e.StartsWith("design:User:Paid"));
        Assert.Equal(2, GameAnalytics.events.Count(e => e.StartsWith("business:USD:499:BankIAPSuccess:") && e.EndsWith(".coins_d0_v300_v3")));
        Assert.Equal(2, GameObject.Find("AudioReferences").GetComponent<AudioSource>().played.Count(p => p.StartsWith("coinBuyComplete")));
        // After NewProcess the save path points back at the same folder, so reading 700 coins and
        // PaidUserEventSent proves that both were persisted.
        NewProcess();
        Application.persistentDataPath = save;
        Assert.Equal(700, cMasterPrefs.Instance.Coins);
        Assert.True(cMasterPrefs.Instance.PaidUserEventSent);
    }

    [Fact]
    public void OpeningTheShopShowsTheBalancesAndTheBundleOfferFromThem()
    {
        Boot();
        cMasterPrefs.Instance.Dollars = 5;
        cUI.SetUI(cUI.UI.shop);
        pUIShopReferences refs = cShop.refs;
        // Labels read bucks, coins, tokens, potions and gold bars in that order; bucks show the 5
        // set before opening, because the shop reads the balances when it opens.
        Assert.Equal(new[] { "5", "100", "0", "0", "0" }, new[] { refs.lblBucks.text, refs.lblCoins.text, refs.lblTokens.text, refs.lblPotion.text, refs.lblGoldBars.text });
        Assert.Contains("design:Bank_Open:mainMenu", GameAnalytics.events);
        Assert.Contains(UnityEngine.Analytics.Analytics.events, e => e.Key == "Coin Shop UI Open");
        Assert.True(refs.iBundle.activeSelf);
        // The bundle is chosen from current balances: with 5 bucks it offers 3 potions and 15
        // bucks, and after 200 bucks are bought the last slot switches to 8 tokens.
        Assert.Equal(new[] { "3", "15" }, new[] { refs.iBundleItemLbl2.text, refs.iBundleItemLbl3.text });
        Assert.Equal(new[] { "potion_bottom", "bottom_buck_icon" }, new[] { refs.iBundleItemImg2.spriteName, refs.iBundleItemImg3.spriteName });

        StoreStandIn.AnswerNextPurchasePaid();
        cShop.Buy200Bucks();
        Assert.Equal(new[] { "3", "8" }, new[] { refs.iBundleItemLbl2.text, refs.iBundleItemLbl3.text });
        Assert.Equal("bottom_token_icon", refs.iBundleItemImg3.spriteName);

        cMasterPrefs.Instance.InstantKarmaCount = 6;
        cMasterPrefs.Instance.SpinTokens = 6;
        cUI.SetUI(cUI.UI.mainMenu);
        cShop.SetCameraSnap(ShopCameraSnapTabs.snapPotion);
        cUI.SetUI(cUI.UI.shop);
        // Holding 6 potions and 6 spin tokens hides the bundle, and the camera snap set before
        // opening scrolls the list so that after 300 frames the content sits within one unit below
        // the potion tab title.
        Assert.False(refs.iBundle.activeSelf);
        float tab = refs.tabTitles[(int)ShopCameraSnapTabs.snapPotion].transform.position.y;
        EngineHost.Frames(300);
        Assert.InRange(refs.dragComp.transform.position.y, tab - 1f, tab);
    }

    [Fact]
    public void TheFreeShopSwitchesTheScreenAndClosingClearsIt()
    {
        OpenShop();
        pUIShopReferences refs = cShop.refs;
        cShop.ShowFreeShopUI();
        Assert.True(refs.offerWallUI.activeSelf);
        Assert.False(refs.scrollUI.activeSelf);
        Assert.Equal("FREE SHOP", refs.title.text);
        cShop.HideFreeShopUI();
        Assert.False(refs.offerWallUI.activeSelf);
        Assert.True(refs.scrollUI.activeSelf);
        Assert.Equal("COIN SHOP", refs.title.text);

        cShop.ShowFreeShopUI();
        cUI.SetUI(cUI.UI.mainMenu);
        Assert.Null(cShop.refs);
        Assert.False(cShop.isFreeShopOpen);
    }

    [Fact]
    public void EachSaleModeBuysAndShowsItsOwnPrices()
    {
        OpenShop();
        // Buys the 300 and 50 coin packs once at full price and once under the 20 percent sale.
        foreach (cShop.Sale mode in new[] { cShop.Sale.none, cShop.Sale.d20 })
        {
            cShop.sale = mode;
            StoreStandIn.AnswerNextPurchasePaid();
            cShop.Buy300Coins();
            StoreStandIn.AnswerNextPurchasePaid();
            cShop.Buy50Coins();
        }
        // Each business event is cut down to its cents and its product suffix; only the 300 pack
        // has a d20 product, so the 50 pack costs 99 cents in both modes.
        Assert.Equal(new[] { "499:coins_d0_v300_v3", "99:coins_d0_v50_v3", "399:coins_d20_v300_v3", "99:coins_d0_v50_v3" },
            GameAnalytics.events.Where(e => e.StartsWith("business:USD:")).Select(e => e.Split(':')[2] + ":" + e.Substring(e.LastIndexOf('.') + 1)));

        // The sale shows its price and tag only on a cell whose product has a sale version.
        pShopTabRef fifty = cShop.refs.coinCells[0].GetComponent<pShopTabRef>();
        pShopTabRef threeHundred = cShop.refs.coinCells[1].GetComponent<pShopTabRef>();
        // coinCells index 0 holds the 50 pack and index 1 the 300 pack; with a 0.2 discount the
        // 300 cell shows $3.99, which matches the 399 cents of the d20 product above.
        fifty.UpdateCell(0.2f, true);
        threeHundred.UpdateCell(0.2f, true);
        Assert.Equal(new[] { "$0.99", "$3.99" }, new[] { fifty.lblPrice.text, threeHundred.lblPrice.text });
        Assert.Equal(new[] { false, true }, new[] { fifty.saleTag.activeSelf, threeHundred.saleTag.activeSelf });
    }
}
