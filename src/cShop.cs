/*
 * Runs the in-game shop screen and its in-app purchases. Initialize registers this class's
 * handlers with MSShopManager's purchase events, and OnOpen finds the screen's pUIShopReferences
 * and lays it out. A Buy* method picks the regular or discounted product ID from the current sale
 * mode, and Purchase records it before starting the store flow. PurchaseComplete maps the returned
 * product ID to the goods it grants, saves preferences and rebuilds the bundle offer. All state is
 * static: refs is only valid between OnOpen and OnClose, and currentPid/currentItemPrice describe
 * only the latest purchase started.
 */
using System;
using UnityEngine;

public static class cShop
{
	/// <summary>
	/// Only two modes exist: no discount, or the discounted "d20" product IDs and lower prices
	/// picked by every Buy* method that has a sale variant.
	/// </summary>
	public enum Sale
	{
		none,
		d20
	}

	/// <summary>
	/// Passed to every price cell's UpdateCell whenever sale prices are shown, for event and
	/// weekend sales alike.
	/// </summary>
	private const float WEEKEND_SALE_FACTOR = 0.2f;

	private const float EVENT_SALE_FACTOR = 0.4f;

	/// <summary>
	/// Set by Purchase and read by the failure and cancel handlers, so those analytics events
	/// always name the most recently started purchase.
	/// </summary>
	private static string currentPid = string.Empty;

	public static float currentItemPrice = 0f;

	/// <summary>
	/// Assigned in OnOpen and cleared in OnClose; most methods below dereference it without a null
	/// check, so they must run while the shop screen is open.
	/// </summary>
	public static pUIShopReferences refs = null;

	public static cShop.Sale sale = cShop.Sale.none;

	/// <summary>
	/// Read by OnOpen to choose the free-shop layout over the paid one; Initialize and OnClose
	/// reset it to false.
	/// </summary>
	public static bool isFreeShopRedirect = false;

	public static bool isFreeShopOpen = false;

	/// <summary>
	/// Balance thresholds used by GetBundleType: row 0 is checked first, then row 1, and the
	/// columns follow that method's order of potions, bucks, spin tokens and gold bars. A balance
	/// at or below a cell's value makes that item a bundle candidate.
	/// </summary>
	public static int[,] itemsCheckValueLst = new int[,]
	{
		{
			0,
			10,
			0,
			30
		},
		{
			5,
			100,
			5,
			200
		}
	};

	/// <summary>
	/// Amount granted per bundle item, in the same column order: 3 potions, 15 bucks, 8 spin
	/// tokens, 30 gold bars.
	/// </summary>
	public static int[] itemsValueLst = new int[]
	{
		3,
		15,
		8,
		30
	};

	/// <summary>
	/// Set by SetBundleData and BuyIBundle, and read by AdjustScrollAndPrices to choose the scroll
	/// layout.
	/// </summary>
	private static bool isBundleEnabled = false;

	/// <summary>
	/// Set by SetBanner; together with isBundleEnabled it selects one of four layouts in
	/// AdjustScrollAndPrices.
	/// </summary>
	private static bool isSaleEnabled = false;

	public static mBundleItems[] bundleItems = null;

	/// <summary>
	/// Stays none unless SetCameraSnap is called; SnapCameraToTab resets it after one snap so later
	/// opens don't scroll again.
	/// </summary>
	private static ShopCameraSnapTabs shopCameraSnap = ShopCameraSnapTabs.none;

	/// <summary>
	/// Written as a side effect of GetItemTypeFromUI and read right after it in
	/// PurchaseCompletIBundle, so the two must stay paired.
	/// </summary>
	private static int quantityFromUI = 0;

	/// <summary>
	/// Passed to the iOS, Amazon and Windows store initializers; the Buy* methods and
	/// PurchaseComplete use these same literal strings, so an ID changed here must change there
	/// too.
	/// </summary>
	public static string[] productIds = new string[]
	{
		"com.alvezo.coinparty.google.coins_d0_v50_v3",
		"com.alvezo.coinparty.google.coins_d0_v300_v3",
		"com.alvezo.coinparty.google.coins_d0_v650_v3",
		"com.alvezo.coinparty.google.coins_d0_v1500_v3",
		"com.alvezo.coinparty.google.coins_d0_v4000_v3",
		"com.alvezo.coinparty.google.coins_d20_v300_v3",
		"com.alvezo.coinparty.google.coins_d20_v650_v3",
		"com.alvezo.coinparty.google.coins_d20_v1500_v3",
		"com.alvezo.coinparty.google.coins_d20_v4000_v3",
		"com.alvezo.coinparty.google.partybucks_d0_v200_v3",
		"com.alvezo.coinparty.google.partybucks_d0_v30_v3",
		"com.alvezo.coinparty.google.partybucks_d0_v75_v3",
		"com.alvezo.coinparty.google.partybucks_d0_v10_v3",
		"com.alvezo.coinparty.google.partybucks_d20_v200_v3",
		"com.alvezo.coinparty.google.partybucks_d20_v30_v3",
		"com.alvezo.coinparty.google.partybucks_d20_v75_v3",
		"com.alvezo.coinparty.google.spintokens_d0_v100_v3",
		"com.alvezo.coinparty.google.spintokens_d0_v15_v3",
		"com.alvezo.coinparty.google.spintokens_d0_v35_v3",
		"com.alvezo.coinparty.google.spintokens_d20_v100_v3",
		"com.alvezo.coinparty.google.spintokens_d20_v15_v3",
		"com.alvezo.coinparty.google.spintokens_d20_v35_v3",
		"com.alvezo.coinparty.google.bronzekey_d0_v1_v3",
		"com.alvezo.coinparty.google.potions_d0_v1_v3",
		"com.alvezo.coinparty.google.potions_d0_v4_v3",
		"com.alvezo.coinparty.google.potions_d0_v15_v3",
		"com.alvezo.coinparty.google.potions_d20_v15_v3",
		"com.alvezo.coinparty.google.gbars_d0_v200_v3",
		"com.alvezo.coinparty.google.gbars_d20_v200_v3",
		"com.alvezo.coinparty.google.gbars_d0_v500_v3",
		"com.alvezo.coinparty.google.gbars_d20_v500_v3",
		"com.alvezo.coinparty.google.gbars_d0_v1200_v3",
		"com.alvezo.coinparty.google.gbars_d20_v1200_v3",
		"com.alvezo.coinparty.google.ibundle_v3",
		"com.alvezo.coinparty.google.ebundle_v3",
		"com.alvezo.coinparty.amazon.bbundle_d0",
		"com.alvezo.coinparty.google.starterpack_v3"
	};

	/// <summary>
	/// Only one platform branch runs. The listener registrations below use +=, so each call to this
	/// method adds another set of handlers and every store event would then be handled once per
	/// call.
	/// </summary>
	public static void Initialize()
	{
		if (gSimulation.platform == gSimulation.Platform.iOS)
		{
			MSShopManager.InitializeIOS(cShop.productIds);
		}
		else if (gSimulation.platform == gSimulation.Platform.Google)
		{
			MSShopManager.InitializeGoogle(gSimulation.googleKey);
		}
		else if (gSimulation.platform == gSimulation.Platform.Amazon)
		{
			MSShopManager.InitializeAmazon(cShop.productIds);
		}
		else if (gSimulation.platform == gSimulation.Platform.WP8)
		{
			MSShopManager.InitializeWP8();
		}
		else if (gSimulation.platform == gSimulation.Platform.WindowsUniversal)
		{
			MSShopManager.InitializeWindows(cShop.productIds);
		}
		MSShopManager.networkUnavailableListeners += new NetworkUnvailable(NetworkUnavailable);
		MSShopManager.purchasesDisabledListeners += new PurchasesDisabled(PurchasesDisabled);
		MSShopManager.purchaseSuccessListeners += new PurchaseSuccess(PurchaseComplete);
		MSShopManager.purchaseFailedListeners += new PurchaseFailed(PurchaseFailed);
		MSShopManager.purchaseCanceledListeners += new PurchaseCanceled(PurchaseCanceled);
		cShop.isFreeShopRedirect = false;
		// Sets the sale mode once at startup, so Buy* methods called before the shop is ever
		// opened still choose the right product.
		cShop.SetSaleMode();
	}

	/// <summary>
	/// An active event sale takes priority; otherwise a weekend with the weekend sale setting equal
	/// to 1 also turns on d20. SetBanner and HideFreeShopUI repeat these same conditions and must
	/// stay in step with this one.
	/// </summary>
	public static void SetSaleMode()
	{
		if (cEventsManager.IsEventSaleValid())
		{
			cShop.sale = cShop.Sale.d20;
		}
		else if (cUtils.IsWeekend && cSaleSettings.isWeekendSale == 1)
		{
			cShop.sale = cShop.Sale.d20;
		}
		else
		{
			cShop.sale = cShop.Sale.none;
		}
	}

	public static void OnOpen(GameObject activeKit)
	{
		// Must come first: every call below reads cShop.refs, which is found under the kit's
		// "UIShopReferences" child.
		cShop.refs = activeKit.transform.FindChild("UIShopReferences").GetComponent<pUIShopReferences>();
		cShop.UpdateHeaderFooterTextures();
		cShop.UpdateTabTitlesTextures();
		// Recomputed on every open so a sale that started or ended while the app was running is
		// picked up before prices and banners are shown.
		cShop.SetSaleMode();
		cShop.RefreshLabels();
		Resources.UnloadUnusedAssets();
		cLoadingView.Hide();
		cAnalyticsInterface.BankOpen();
		cAdsManager.Instance.PreLoadAds();
		// The free-shop path never calls SetBundleData or SetBanner, so the layout step below uses
		// the bundle and sale flags left from the last paid-shop open.
		if (cShop.isFreeShopRedirect)
		{
			cShop.ShowFreeShopUI();
			cShop.isFreeShopOpen = true;
		}
		else
		{
            cShop.SetBundleData();
            cShop.SetBanner();
			cShop.isFreeShopOpen = false;
		}
		// Has to follow SetBundleData and SetBanner, since it reads the isBundleEnabled and
		// isSaleEnabled flags they set.
		cShop.AdjustScrollAndPrices();
		// Snapping runs last, after the layout has been moved, because the target is computed from
		// the tabs' current world positions.
		if (cShop.shopCameraSnap != ShopCameraSnapTabs.none)
		{
			cShop.SnapCameraToTab();
		}
		cAnalyticsInterface.UIOpen("Coin Shop UI Open", null);
	}

	public static void SetCameraSnap(ShopCameraSnapTabs snap_)
	{
		cShop.shopCameraSnap = snap_;
	}

	/// <summary>
	/// Scrolls the shop so the tab chosen by SetCameraSnap is shown. It exits quietly if the shop
	/// isn't the active UI, if references are missing, or if the enum value is not a valid index
	/// into tabTitles.
	/// </summary>
	public static void SnapCameraToTab()
	{
		if (cUI.activeId != cUI.UI.shop || cShop.refs == null || cShop.refs.tabTitles == null || cShop.refs.dragComp == null)
		{
			return;
		}
		// The ShopCameraSnapTabs value is used directly as an index into refs.tabTitles, so the
		// enum order must match the tab order.
		int tabIndex = (int)cShop.shopCameraSnap;
		if (tabIndex < 0 || tabIndex >= cShop.refs.tabTitles.Length)
		{
			return;
		}
		Vector3 position = cShop.refs.dragComp.gameObject.transform.position;
		// The offset below the tab title differs with the sale mode, because the sale layout set
		// in AdjustScrollAndPrices moves the content.
		float tabOffsetY = (cShop.sale != cShop.Sale.none) ? -0.51f : -0.6f;
		float y = cShop.refs.tabTitles[tabIndex].transform.position.y + tabOffsetY;
		Vector3 target = new Vector3(position.x, y, position.z);
		// Starts a spring animation of the drag component toward the target with strength 2; world
		// space is needed because the target comes from world positions, and ignoring time scale
		// lets it move even when the game's time scale is changed.
		SpringPosition springPosition = SpringPosition.Begin(cShop.refs.dragComp.gameObject, target, 2f);
		springPosition.ignoreTimeScale = true;
		springPosition.worldSpace = true;
		cShop.shopCameraSnap = ShopCameraSnapTabs.none;
	}

	/// <summary>
	/// Only the JUNGLE table switches header and footer objects; for any other table id the current
	/// ones stay as they are.
	/// </summary>
	private static void UpdateHeaderFooterTextures()
	{
		switch (cMasterPrefs.Instance.TableId)
		{
		case (int)TableType.JUNGLE:
			cShop.refs.jungleHeaderFooterParent.SetActive(true);
			cShop.refs.oceanHeaderFooterParent.SetActive(false);
			break;
		}
	}

	/// <summary>
	/// OCEAN returns before any change, leaving the tab titles and back button as they are.
	/// </summary>
	private static void UpdateTabTitlesTextures()
	{
		string tabTitleSprite = string.Empty;
		string backButtonSprite = string.Empty;
		switch (cMasterPrefs.Instance.TableId)
		{
		case (int)TableType.OCEAN:
			return;
		case (int)TableType.JUNGLE:
			tabTitleSprite = "j_main_title_all_four_tabs_bg";
			backButtonSprite = "back_button_jungle";
			break;
		}
		// Each tab title gets the chosen background sprite and a label color set by the same RGB
		// values.
		foreach (GameObject tabTitle in cShop.refs.tabTitles)
		{
			tabTitle.GetComponentInChildren<UISprite>().spriteName = tabTitleSprite;
			tabTitle.GetComponentInChildren<UILabel>().color = new Color(0.21960784f, 0.11764706f, 0.007843138f);
		}
		// Only the first UISprite found under the back button is changed.
		cShop.refs.backBtn.GetComponentsInChildren<UISprite>()[0].spriteName = backButtonSprite;
	}

	/// <summary>
	/// Fills the bundle offer from GetBundleType and shows it only when two items were found. The
	/// offer's visibility follows scrollUI, so it stays hidden while the scroll list is hidden, as
	/// in the free shop.
	/// </summary>
	public static void SetBundleData()
	{
        cShop.bundleItems = cShop.GetBundleType();
        if (cShop.bundleItems != null && cShop.bundleItems.Length >= 2 && cShop.bundleItems[0] != null && cShop.bundleItems[1] != null)
        {
            cShop.isBundleEnabled = true;
            NGUITools.SetActive(cShop.refs.iBundle, cShop.refs.scrollUI.activeSelf);
            cShop.refs.iBundleItemLbl2.text = cShop.bundleItems[0].value.ToString();
            cShop.refs.iBundleItemLbl3.text = cShop.bundleItems[1].value.ToString();
            string spriteName = string.Empty;
            // Maps each item type to its icon sprite. A type other than the four listed keeps the
            // previous item's sprite, or the empty string for the first item.
            // PurchaseCompletIBundle can later read these sprite names back through
            // GetItemTypeFromUI.
            for (int i = 0; i < 2; i++)
            {
                if (cShop.bundleItems[i].itemType == mBundleItems.ItemType.bucks)
                {
                    spriteName = "bottom_buck_icon";
                }
                else if (cShop.bundleItems[i].itemType == mBundleItems.ItemType.goldBars)
                {
                    spriteName = "goldbar_bottom";
                }
                else if (cShop.bundleItems[i].itemType == mBundleItems.ItemType.potion)
                {
                    spriteName = "potion_bottom";
                }
                else if (cShop.bundleItems[i].itemType == mBundleItems.ItemType.spinToken)
                {
                    spriteName = "bottom_token_icon";
                }
                if (i == 0)
                {
                    cShop.refs.iBundleItemImg2.spriteName = spriteName;
                }
                else
                {
                    cShop.refs.iBundleItemImg3.spriteName = spriteName;
                }
            }
            // Resizes both icons to their sprites' native sizes after the sprite change.
            cShop.refs.iBundleItemImg2.MakePixelPerfect();
            cShop.refs.iBundleItemImg3.MakePixelPerfect();
        }
        else
        {
            cShop.isBundleEnabled = false;
            NGUITools.SetActive(cShop.refs.iBundle, false);
        }
    }

	/// <summary>
	/// Stores the product ID and price for the callbacks below and turns on the waiting indicator
	/// before the store purchase begins. Only one purchase is tracked at a time, so starting a
	/// second replaces the first's data.
	/// </summary>
	public static void Purchase(string pid, float price)
	{
		cShop.currentItemPrice = price;
		cAnalyticsInterface.BankIAPTry(pid);
		cShop.currentItemPrice = price;
		cShop.currentPid = pid;
		cHudDialogs.EnableWaiter();
		MSShopManager.StartPurchase(pid);
	}

	public static void NetworkUnavailable()
	{
		cHudDialogs.ShowNetworkDialog();
	}

	/// <summary>
	/// Shows a dialog only on iOS; on other platforms this event has no visible effect.
	/// </summary>
	public static void PurchasesDisabled()
	{
		if (gSimulation.platform == gSimulation.Platform.iOS)
		{
			cHudDialogs.ShowEnableIOSPaymentsDialog();
		}
	}

	public static void PurchaseFailed(MSShopTranResult result)
	{
		cAnalyticsInterface.BankIAPFailed(cShop.currentPid);
		// A Google billing error code shows a login-specific error; every other code shows the
		// generic error dialog.
		if (result.errorCode == MSShopTranResult.ERROR_GOOGLE_BILLING)
		{
			cHudDialogs.ShowGoogleLoginError();
		}
		else
		{
			cHudDialogs.ShowErrorDialog();
		}
	}

	public static void PurchaseCanceled()
	{
		cAnalyticsInterface.BankIAPCancel(cShop.currentPid);
		cHudDialogs.DisableWaiter();
	}

	/// <summary>
	/// Called by MSShopManager on success. It returns early on a null result, without granting or
	/// saving anything. Otherwise it grants goods by product ID, saves preferences and logs the
	/// sale.
	/// </summary>
	public static void PurchaseComplete(MSShopTranResult result, string receipt, string signature)
	{
		if (object.Equals(result, null))
		{
			string invalidMessage = "MSShopTranResult object is null";
			Singleton<cServerController>.Instance.SendBadData(gConstants.ErrorCodes.InAppNullExceptionError, invalidMessage);
			return;
		}
		// The paid-user analytics event is sent at most once per install, controlled by a flag
		// stored in cMasterPrefs.
		if (!cMasterPrefs.Instance.PaidUserEventSent)
		{
			cAnalyticsInterface.UserPaid();
			cMasterPrefs.Instance.PaidUserEventSent = true;
		}
		string productId = result.productId;
		cHudDialogs.DisableWaiter();
		// Only the currency and potion branches set quantity; for the bronze key and the bundles
		// it stays 0, and that 0 is what the success analytics receives.
		int quantity = 0;
		// Each pack's regular and d20 IDs grant the same amount; only the price paid differs. The
		// second argument is the list price rounded up to a whole number, for example
		// Math.Ceiling(0.99f) gives 1 and 4.99 gives 5.
		if (productId == "com.alvezo.coinparty.google.coins_d0_v50_v3" || productId == "com.alvezo.coinparty.google.coins_d20_v50_v3")
		{
			quantity = 50;
			cShop.AddCoins(quantity, (int)Math.Ceiling(0.99f));
		}
		else if (productId == "com.alvezo.coinparty.google.coins_d0_v300_v3" || productId == "com.alvezo.coinparty.google.coins_d20_v300_v3")
		{
			quantity = 300;
			cShop.AddCoins(quantity, (int)Math.Ceiling(4.99f));
		}
		else if (productId == "com.alvezo.coinparty.google.coins_d0_v650_v3" || productId == "com.alvezo.coinparty.google.coins_d20_v650_v3")
		{
			quantity = 650;
			cShop.AddCoins(quantity, (int)Math.Ceiling(9.99f));
		}
		else if (productId == "com.alvezo.coinparty.google.coins_d0_v1500_v3" || productId == "com.alvezo.coinparty.google.coins_d20_v1500_v3")
		{
			quantity = 1500;
			cShop.AddCoins(quantity, (int)Math.Ceiling(19.99f));
		}
		else if (productId == "com.alvezo.coinparty.google.coins_d0_v4000_v3" || productId == "com.alvezo.coinparty.google.coins_d20_v4000_v3")
		{
			quantity = 4000;
			cShop.AddCoins(quantity, (int)Math.Ceiling(49.99f));
		}
		else if (productId == "com.alvezo.coinparty.google.partybucks_d0_v200_v3" || productId == "com.alvezo.coinparty.google.partybucks_d20_v200_v3")
		{
			quantity = 200;
			cShop.AddBucks(quantity, (int)Math.Ceiling(19.99f));
		}
		else if (productId == "com.alvezo.coinparty.google.partybucks_d0_v75_v3" || productId == "com.alvezo.coinparty.google.partybucks_d20_v75_v3")
		{
			quantity = 75;
			cShop.AddBucks(quantity, (int)Math.Ceiling(9.99f));
		}
		else if (productId == "com.alvezo.coinparty.google.partybucks_d0_v30_v3" || productId == "com.alvezo.coinparty.google.partybucks_d20_v30_v3")
		{
			quantity = 30;
			cShop.AddBucks(quantity, (int)Math.Ceiling(4.99f));
		}
		else if (productId == "com.alvezo.coinparty.google.partybucks_d0_v10_v3")
		{
			quantity = 10;
			cShop.AddBucks(quantity, (int)Math.Ceiling(1.99f));
		}
		else if (productId == "com.alvezo.coinparty.google.spintokens_d0_v100_v3" || productId == "com.alvezo.coinparty.google.spintokens_d20_v100_v3")
		{
			quantity = 100;
			cShop.AddTokens(quantity, (int)Math.Ceiling(19.99f));
		}
		else if (productId == "com.alvezo.coinparty.google.spintokens_d0_v35_v3" || productId == "com.alvezo.coinparty.google.spintokens_d20_v35_v3")
		{
			quantity = 35;
			cShop.AddTokens(quantity, (int)Math.Ceiling(9.99f));
		}
		else if (productId == "com.alvezo.coinparty.google.spintokens_d0_v15_v3" || productId == "com.alvezo.coinparty.google.spintokens_d20_v15_v3")
		{
			quantity = 15;
			cShop.AddTokens(quantity, (int)Math.Ceiling(4.99f));
		}
		else if (productId == "com.alvezo.coinparty.google.potions_d0_v1_v3")
		{
			quantity = 1;
			cShop.AddPotions(quantity, (int)Math.Ceiling(0.99f));
		}
		else if (productId == "com.alvezo.coinparty.google.potions_d0_v4_v3")
		{
			quantity = 4;
			cShop.AddPotions(quantity, (int)Math.Ceiling(1.99f));
		}
		else if (productId == "com.alvezo.coinparty.google.potions_d0_v15_v3" || productId == "com.alvezo.coinparty.google.potions_d20_v15_v3")
		{
			quantity = 15;
			cShop.AddPotions(quantity, (int)Math.Ceiling(4.99f));
		}
		else if (productId == "com.alvezo.coinparty.google.gbars_d0_v200_v3" || productId == "com.alvezo.coinparty.google.gbars_d20_v200_v3")
		{
			quantity = 200;
			cShop.AddGoldBars(quantity, (int)Math.Ceiling(4.99f));
		}
		else if (productId == "com.alvezo.coinparty.google.gbars_d0_v500_v3" || productId == "com.alvezo.coinparty.google.gbars_d20_v500_v3")
		{
			quantity = 500;
			cShop.AddGoldBars(quantity, (int)Math.Ceiling(9.99f));
		}
		else if (productId == "com.alvezo.coinparty.google.gbars_d0_v1200_v3" || productId == "com.alvezo.coinparty.google.gbars_d20_v1200_v3")
		{
			quantity = 1200;
			cShop.AddGoldBars(quantity, (int)Math.Ceiling(19.99f));
		}
		else if (productId == "com.alvezo.coinparty.google.bronzekey_d0_v1_v3")
		{
			// The bronze key grants no currency: it marks a quest card cell as purchased and
			// reveals it for the current cards table.
			cQuestCard.isCellPurchased = true;
			cQuestCard.RevealCell(cQuestCard.cardsTableId);
		}
		else if (productId == "com.alvezo.coinparty.google.ibundle_v3")
		{
			cShop.PurchaseCompletIBundle();
		}
		else if (productId == "com.alvezo.coinparty.google.ebundle_v3")
		{
			cShop.PurchaseCompletEBundle();
		}
		else if (productId == "com.alvezo.coinparty.amazon.bbundle_d0")
		{
			cShop.PurchaseCompletBBundle();
		}
		else if (productId == "com.alvezo.coinparty.google.starterpack_v3")
		{
			cShop.PurchaseCompletSBundle();
		}
		// Saves the granted goods to disk before analytics and sound, so the purchase is stored
		// even if a later step fails.
		EncPlayerPrefs.WriteToDisk();
		cAnalyticsInterface.BankIAPSuccess(result.productId, cShop.currentItemPrice, quantity, receipt, signature);
		cAudio.PlaySound(cAudio.Sound.coinBuyComplete);
		// Balances have just changed, so the bundle offer is rebuilt; RecalculateBundle does this
		// only while the shop is the active UI.
		cShop.RecalculateBundle();
	}

	/// <summary>
	/// Always grants 150 coins, then the two bundle items. It uses the snapshot from BuyIBundle if
	/// present, otherwise the icons shown in the shop, and as a last resort a fixed set of all four
	/// currencies.
	/// </summary>
	private static void PurchaseCompletIBundle()
	{
		int quantity = 150;
		cData.AddCoins(quantity);
		for (int i = 0; i < 2; i++)
		{
			// Items come from the copy taken in BuyIBundle, so they match what the player saw even
			// if the offer has been recomputed since.
			if (gSimulation.bundleItemsInBuyQueue != null && gSimulation.bundleItemsInBuyQueue[i] != null)
			{
				mBundleItems.ItemType itemType = gSimulation.bundleItemsInBuyQueue[i].itemType;
				quantity = gSimulation.bundleItemsInBuyQueue[i].value;
				cShop.AwardUserBundleItem(itemType, quantity);
			}
			else if (cUI.activeId == cUI.UI.shop && cShop.refs != null && cShop.refs.iBundleItemImg2 != null)
			{
				// Reads the item back from the bundle icon's sprite name; GetItemTypeFromUI sets
				// quantityFromUI, which is passed on the next line.
				string imgName = (i == 0) ? cShop.refs.iBundleItemImg2.spriteName : cShop.refs.iBundleItemImg3.spriteName;
				mBundleItems.ItemType itemType = cShop.GetItemTypeFromUI(imgName);
				cShop.AwardUserBundleItem(itemType, quantityFromUI);
			}
			else
			{
				cData.AddDollars(15);
				cData.AddGoldbars(30);
				cData.AddPotions(5);
				cData.AddSpinTokens(8);
				cShop.RefreshLabels();
				return;
			}
		}
		cShop.RefreshLabels();
	}

	/// <summary>
	/// Maps a bundle icon sprite name back to an item type and sets quantityFromUI as a side
	/// effect: bucks 15, gold bars 30, potions 5, spin tokens 8. An unknown sprite name counts as 8
	/// spin tokens.
	/// </summary>
	private static mBundleItems.ItemType GetItemTypeFromUI(string imgName)
	{
		mBundleItems.ItemType result = mBundleItems.ItemType.none;
		if (imgName == "bottom_buck_icon")
		{
			result = mBundleItems.ItemType.bucks;
			cShop.quantityFromUI = 15;
		}
		else if (imgName == "goldbar_bottom")
		{
			result = mBundleItems.ItemType.goldBars;
			cShop.quantityFromUI = 30;
		}
		else if (imgName == "potion_bottom")
		{
			cShop.quantityFromUI = 5;
			result = mBundleItems.ItemType.potion;
		}
		else if (imgName == "bottom_token_icon")
		{
			cShop.quantityFromUI = 8;
			result = mBundleItems.ItemType.spinToken;
		}
		else
		{
			cShop.quantityFromUI = 8;
			result = mBundleItems.ItemType.spinToken;
		}
		return result;
	}

	/// <summary>
	/// Adds the quantity to the matching balance; ItemType.none or any other type grants nothing.
	/// </summary>
	private static void AwardUserBundleItem(mBundleItems.ItemType type, int quantity)
	{
		if (type == mBundleItems.ItemType.bucks)
		{
			cData.AddDollars(quantity);
		}
		else if (type == mBundleItems.ItemType.goldBars)
		{
			cData.AddGoldbars(quantity);
		}
		else if (type == mBundleItems.ItemType.potion)
		{
			cData.AddPotions(quantity);
		}
		else if (type == mBundleItems.ItemType.spinToken)
		{
			cData.AddSpinTokens(quantity);
		}
	}

	/// <summary>
	/// Grants fixed amounts and then refreshes whichever screen is active: the shop labels, or on
	/// the main menu the menu dialog or the HUD coin and potion counts.
	/// </summary>
	private static void PurchaseCompletEBundle()
	{
		cData.AddCoins(300);
		cData.AddDollars(30);
		cData.AddPotions(6);
		cData.AddSpinTokens(15);
		if (cUI.activeId == cUI.UI.shop)
		{
			cShop.RefreshLabels();
		}
		else if (cUI.activeId == cUI.UI.mainMenu)
		{
			if (gSimulation.isMenuOpened)
			{
				cMainMenu.ShowMenuDialog();
				cHud.UpdatePotionCount();
			}
			else
			{
				cHud.UpdatePotionCount();
				cHud.SetCoinText(cMasterPrefs.Instance.Coins.ToString());
			}
		}
	}

	/// <summary>
	/// Grants the same fixed amounts as PurchaseCompletBBundle and refreshes the screen the same
	/// way; only the product that calls it differs.
	/// </summary>
	private static void PurchaseCompletSBundle()
	{
		DebugUtility.Debug.Log("Hello i am in B purchase complete B bundle");
		cData.AddGoldbars(300);
		cData.AddCoins(600);
		cData.AddDollars(50);
		cData.AddPotions(12);
		cData.AddSpinTokens(30);
		if (cUI.activeId == cUI.UI.shop)
		{
			cShop.RefreshLabels();
		}
		else if (cUI.activeId == cUI.UI.mainMenu)
		{
			if (gSimulation.isMenuOpened)
			{
				cMainMenu.ShowMenuDialog();
				cHud.UpdatePotionCount();
			}
			else
			{
				cHud.UpdatePotionCount();
				cHud.SetCoinText(cMasterPrefs.Instance.Coins.ToString());
			}
		}
	}

	private static void PurchaseCompletBBundle()
	{
		DebugUtility.Debug.Log("Hello i am in B purchase complete S bundle");
		cData.AddGoldbars(300);
		cData.AddCoins(600);
		cData.AddDollars(50);
		cData.AddPotions(12);
		cData.AddSpinTokens(30);
		if (cUI.activeId == cUI.UI.shop)
		{
			cShop.RefreshLabels();
		}
		else if (cUI.activeId == cUI.UI.mainMenu)
		{
			if (gSimulation.isMenuOpened)
			{
				cMainMenu.ShowMenuDialog();
				cHud.UpdatePotionCount();
			}
			else
			{
				cHud.UpdatePotionCount();
				cHud.SetCoinText(cMasterPrefs.Instance.Coins.ToString());
			}
		}
	}

	/// <summary>
	/// Re-picks the bundle and re-lays out the scroll area, but only while the shop is the active
	/// UI, because both steps use refs.
	/// </summary>
	private static void RecalculateBundle()
	{
		if (cUI.activeId == cUI.UI.shop)
		{
			cShop.SetBundleData();
			cShop.AdjustScrollAndPrices();
		}
	}

	/// <summary>
	/// Clears refs, so any later call that uses refs without checking it must not run until the
	/// next OnOpen.
	/// </summary>
	public static void OnClose()
	{
		cShop.isFreeShopOpen = false;
		cShop.isFreeShopRedirect = false;
		cShop.refs = null;
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Uses the same conditions as SetSaleMode. The sale branches show banner20 and hide the other
	/// two banners; the no-sale branch shows the plain banner and hides banner20 but leaves
	/// banner40 unchanged.
	/// </summary>
	public static void SetBanner()
	{
		if (cEventsManager.IsEventSaleValid())
		{
			cShop.isSaleEnabled = true;
			NGUITools.SetActive(cShop.refs.banner20, true);
			NGUITools.SetActive(cShop.refs.banner, false);
			NGUITools.SetActive(cShop.refs.banner40, false);
		}
		else if (cUtils.IsWeekend && cSaleSettings.isWeekendSale == 1)
		{
			cShop.isSaleEnabled = true;
			NGUITools.SetActive(cShop.refs.banner20, true);
			NGUITools.SetActive(cShop.refs.banner, false);
			NGUITools.SetActive(cShop.refs.banner40, false);
		}
		else
		{
			cShop.isSaleEnabled = false;
			NGUITools.SetActive(cShop.refs.banner20, false);
			NGUITools.SetActive(cShop.refs.banner, true);
		}
	}

	private static void UpdatePrices(bool shouldShow)
	{
		cShop.UpdatePricesOfCellsGroup(cShop.refs.coinCells, shouldShow);
		cShop.UpdatePricesOfCellsGroup(cShop.refs.dollarCells, shouldShow);
		cShop.UpdatePricesOfCellsGroup(cShop.refs.spinTokenCells, shouldShow);
		cShop.UpdatePricesOfCellsGroup(cShop.refs.potionCells, shouldShow);
		cShop.UpdatePricesOfCellsGroup(cShop.refs.goldBarCells, shouldShow);
	}

	/// <summary>
	/// Every cell in the group must carry a pShopTabRef component, because GetComponent's result is
	/// used directly.
	/// </summary>
	private static void UpdatePricesOfCellsGroup(GameObject[] cellsGroup, bool shouldShow)
	{
		foreach (GameObject cell in cellsGroup)
		{
			cell.GetComponent<pShopTabRef>().UpdateCell(WEEKEND_SALE_FACTOR, shouldShow);
		}
	}

	/// <summary>
	/// The two flags give four cases, each setting the scroll bounds and the drag component's
	/// starting height; only the sale cases move topLeftBound. Sale prices are pushed to the cells
	/// afterwards only when a sale is on.
	/// </summary>
	private static void AdjustScrollAndPrices()
	{
		if (cShop.isBundleEnabled && !cShop.isSaleEnabled)
		{
			cShop.refs.bottomRightBound.transform.localPosition = new Vector3(258f, -245f, 0f);
			cShop.refs.dragComp.transform.localPosition = new Vector3(cShop.refs.dragComp.transform.localPosition.x, 298f, 0f);
		}
		else if (cShop.isBundleEnabled && cShop.isSaleEnabled)
		{
			cShop.refs.topLeftBound.transform.localPosition = new Vector3(-260f, 297f, 0f);
			cShop.refs.bottomRightBound.transform.localPosition = new Vector3(258f, -245f, 0f);
			cShop.refs.dragComp.transform.localPosition = new Vector3(cShop.refs.dragComp.transform.localPosition.x, 323f, 0f);
		}
		else if (cShop.isSaleEnabled && !cShop.isBundleEnabled)
		{
			cShop.refs.topLeftBound.transform.localPosition = new Vector3(-260f, 297f, 0f);
			cShop.refs.bottomRightBound.transform.localPosition = new Vector3(258f, -390f, 0f);
			cShop.refs.dragComp.transform.localPosition = new Vector3(cShop.refs.dragComp.transform.localPosition.x, 250f, 0f);
		}
		else if (!cShop.isSaleEnabled && !cShop.isBundleEnabled)
		{
			cShop.refs.bottomRightBound.transform.localPosition = new Vector3(258f, -390f, 0f);
			cShop.refs.dragComp.transform.localPosition = new Vector3(cShop.refs.dragComp.transform.localPosition.x, 210f, 0f);
		}
		if (cShop.isSaleEnabled)
		{
			cShop.UpdatePrices(true);
		}
	}

	/// <summary>
	/// Switches the screen to the free-shop layout: it stops scrolling, hides the paid list,
	/// banners and bundle, changes colors and the title, then hands control to cFreeShop.
	/// </summary>
	public static void ShowFreeShopUI()
	{
		cShop.isFreeShopOpen = true;
		cShop.refs.dragComp.enabled = false;
		cShop.refs.scrollDetector.SetActive(false);
		NGUITools.SetActive(cShop.refs.offerWallUI, true);
		NGUITools.SetActive(cShop.refs.banner20, false);
		NGUITools.SetActive(cShop.refs.banner40, false);
		NGUITools.SetActive(cShop.refs.scrollUI, false);
		cShop.refs.iBundle.SetActive(false);
		cShop.refs.camera.GetComponent<Camera>().backgroundColor = new Color(0.03529412f, 0.14901961f, 0.18039216f);
		cShop.refs.glow_right.color = new Color(0.05882353f, 0.26666668f, 0.3019608f);
		cShop.refs.title.text = "FREE SHOP";
		cShop.refs.countsGroup.transform.localPosition = new Vector3(cShop.refs.countsGroup.transform.localPosition.x, -390f, 0f);
		cFreeShop.OnOpen();
	}

	/// <summary>
	/// Restores the paid shop in reverse. The sale check here repeats SetSaleMode's conditions, and
	/// regular prices are written back only when there is no sale. SetBanner runs last so its
	/// banner choice is the final one.
	/// </summary>
	public static void HideFreeShopUI()
	{
		cShop.isFreeShopOpen = false;
		NGUITools.SetActive(cShop.refs.offerWallUI, false);
		NGUITools.SetActive(cShop.refs.scrollUI, true);
		cShop.RecalculateBundle();
		cShop.refs.camera.GetComponent<Camera>().backgroundColor = new Color(0f, 0.24313726f, 0.22352941f);
		cShop.refs.dragComp.enabled = true;
		cShop.refs.scrollDetector.SetActive(true);
		bool isSaleOn = cEventsManager.IsEventSaleValid();
		if (!isSaleOn && cSaleSettings.isWeekendSale == 1 && cUtils.IsWeekend)
		{
			isSaleOn = true;
		}
		if (!isSaleOn)
		{
			cShop.UpdatePrices(false);
		}
		cShop.refs.countsGroup.transform.localPosition = new Vector3(cShop.refs.countsGroup.transform.localPosition.x, 368.7f, 0f);
		cShop.refs.glow_right.color = new Color(0f, 0.5294118f, 0.41960785f);
		cShop.refs.title.text = "COIN SHOP";
		cShop.SetBanner();
	}

	/// <summary>
	/// Does nothing unless the shop is active and its labels exist, so the purchase handlers can
	/// call it from any screen.
	/// </summary>
	public static void RefreshLabels()
	{
		if (cUI.activeId == cUI.UI.shop && cShop.refs != null && cShop.refs.lblBucks != null)
		{
			cShop.refs.lblBucks.text = cMasterPrefs.Instance.Dollars.ToString();
			cShop.refs.lblCoins.text = cMasterPrefs.Instance.Coins.ToString();
			cShop.refs.lblTokens.text = cMasterPrefs.Instance.SpinTokens.ToString();
			cShop.refs.lblPotion.text = cMasterPrefs.Instance.InstantKarmaCount.ToString();
			cShop.refs.lblGoldBars.text = cMasterPrefs.Instance.GoldBars.ToString();
		}
	}

	/// <summary>
	/// Only this method adds the rounded price to TotalIAPCount; the other Add* methods accept a
	/// price but don't use it. The HUD coin text is updated on the main menu with the total
	/// returned by cData.AddCoins.
	/// </summary>
	public static void AddCoins(int amount, int price)
	{
		int totalCoins = cData.AddCoins(amount);
		cMasterPrefs.Instance.TotalIAPCount += price;
		if (cUI.activeId == cUI.UI.mainMenu)
		{
			cHud.SetCoinText(totalCoins.ToString());
		}
		cShop.RefreshLabels();
	}

	public static void AddBucks(int amount, int price)
	{
		cData.AddDollars(amount);
		cShop.RefreshLabels();
	}

	public static void AddTokens(int amount, int price)
	{
		cData.AddSpinTokens(amount);
		cShop.RefreshLabels();
	}

	/// <summary>
	/// On the main menu it also updates the HUD potion count and the potion dialog's buy button;
	/// the shop labels are refreshed only when the shop is the active UI.
	/// </summary>
	public static void AddPotions(int amount, int price)
	{
		cData.AddPotions(amount);
		if (cUI.activeId == cUI.UI.mainMenu)
		{
			cHud.UpdatePotionCount();
			cHudDialogs.UpdateKarmaDlgBuyBtn();
		}
		if (cUI.activeId == cUI.UI.shop)
		{
			cShop.RefreshLabels();
		}
	}

	public static void AddGoldBars(int amount, int price)
	{
		cData.AddGoldbars(amount);
		cShop.RefreshLabels();
	}

	/// <summary>
	/// Like the other Buy* methods that have a sale variant, it chooses between the d20 and d0
	/// product IDs from cShop.sale. For example, during a sale this pack costs 39.99 instead of
	/// 49.99.
	/// </summary>
	public static void Buy4000Coins()
	{
		if (cShop.sale == cShop.Sale.d20)
		{
			cShop.Purchase("com.alvezo.coinparty.google.coins_d20_v4000_v3", 39.99f);
		}
		else
		{
			cShop.Purchase("com.alvezo.coinparty.google.coins_d0_v4000_v3", 49.99f);
		}
	}

	public static void Buy1500Coins()
	{
		if (cShop.sale == cShop.Sale.d20)
		{
			cShop.Purchase("com.alvezo.coinparty.google.coins_d20_v1500_v3", 15.99f);
		}
		else
		{
			cShop.Purchase("com.alvezo.coinparty.google.coins_d0_v1500_v3", 19.99f);
		}
	}

	public static void Buy650Coins()
	{
		if (cShop.sale == cShop.Sale.d20)
		{
			cShop.Purchase("com.alvezo.coinparty.google.coins_d20_v650_v3", 7.99f);
		}
		else
		{
			cShop.Purchase("com.alvezo.coinparty.google.coins_d0_v650_v3", 9.99f);
		}
	}

	public static void Buy300Coins()
	{
		if (cShop.sale == cShop.Sale.d20)
		{
			cShop.Purchase("com.alvezo.coinparty.google.coins_d20_v300_v3", 3.99f);
		}
		else
		{
			cShop.Purchase("com.alvezo.coinparty.google.coins_d0_v300_v3", 4.99f);
		}
	}

	public static void Buy50Coins()
	{
		cShop.Purchase("com.alvezo.coinparty.google.coins_d0_v50_v3", 0.99f);
	}

	public static void Buy200Bucks()
	{
		if (cShop.sale == cShop.Sale.d20)
		{
			cShop.Purchase("com.alvezo.coinparty.google.partybucks_d20_v200_v3", 15.99f);
		}
		else
		{
			cShop.Purchase("com.alvezo.coinparty.google.partybucks_d0_v200_v3", 19.99f);
		}
	}

	public static void Buy75Bucks()
	{
		if (cShop.sale == cShop.Sale.d20)
		{
			cShop.Purchase("com.alvezo.coinparty.google.partybucks_d20_v75_v3", 7.99f);
		}
		else
		{
			cShop.Purchase("com.alvezo.coinparty.google.partybucks_d0_v75_v3", 9.99f);
		}
	}

	public static void Buy30Bucks()
	{
		if (cShop.sale == cShop.Sale.d20)
		{
			cShop.Purchase("com.alvezo.coinparty.google.partybucks_d20_v30_v3", 3.99f);
		}
		else
		{
			cShop.Purchase("com.alvezo.coinparty.google.partybucks_d0_v30_v3", 4.99f);
		}
	}

	public static void Buy10Bucks()
	{
		cShop.Purchase("com.alvezo.coinparty.google.partybucks_d0_v10_v3", 1.99f);
	}

	public static void Buy100Tokens()
	{
		if (cShop.sale == cShop.Sale.d20)
		{
			cShop.Purchase("com.alvezo.coinparty.google.spintokens_d20_v100_v3", 15.99f);
		}
		else
		{
			cShop.Purchase("com.alvezo.coinparty.google.spintokens_d0_v100_v3", 19.99f);
		}
	}

	public static void Buy35Tokens()
	{
		if (cShop.sale == cShop.Sale.d20)
		{
			cShop.Purchase("com.alvezo.coinparty.google.spintokens_d20_v35_v3", 7.99f);
		}
		else
		{
			cShop.Purchase("com.alvezo.coinparty.google.spintokens_d0_v35_v3", 9.99f);
		}
	}

	public static void Buy15Tokens()
	{
		if (cShop.sale == cShop.Sale.d20)
		{
			cShop.Purchase("com.alvezo.coinparty.google.spintokens_d20_v15_v3", 3.99f);
		}
		else
		{
			cShop.Purchase("com.alvezo.coinparty.google.spintokens_d0_v15_v3", 4.99f);
		}
	}

	public static void Buy15Potions()
	{
		if (cShop.sale == cShop.Sale.d20)
		{
			cShop.Purchase("com.alvezo.coinparty.google.potions_d20_v15_v3", 3.99f);
		}
		else
		{
			cShop.Purchase("com.alvezo.coinparty.google.potions_d0_v15_v3", 4.99f);
		}
	}

	public static void Buy4Potions()
	{
		cShop.Purchase("com.alvezo.coinparty.google.potions_d0_v4_v3", 1.99f);
	}

	public static void Buy1Potions()
	{
		cUI.sender = cUI.UI.potion;
		cAnalyticsInterface.BankOpen();
		cShop.Purchase("com.alvezo.coinparty.google.potions_d0_v1_v3", 0.99f);
	}

	public static void Buy1200GoldeBars()
	{
		if (cShop.sale == cShop.Sale.d20)
		{
			cShop.Purchase("com.alvezo.coinparty.google.gbars_d20_v1200_v3", 15.99f);
		}
		else
		{
			cShop.Purchase("com.alvezo.coinparty.google.gbars_d0_v1200_v3", 19.99f);
		}
	}

	public static void Buy500GoldeBars()
	{
		if (cShop.sale == cShop.Sale.d20)
		{
			cShop.Purchase("com.alvezo.coinparty.google.gbars_d20_v500_v3", 7.99f);
		}
		else
		{
			cShop.Purchase("com.alvezo.coinparty.google.gbars_d0_v500_v3", 9.99f);
		}
	}

	public static void Buy200GoldeBars()
	{
		if (cShop.sale == cShop.Sale.d20)
		{
			cShop.Purchase("com.alvezo.coinparty.google.gbars_d20_v200_v3", 3.99f);
		}
		else
		{
			cShop.Purchase("com.alvezo.coinparty.google.gbars_d0_v200_v3", 4.99f);
		}
	}

	public static void BuyBronzeKey()
	{
		cShop.Purchase("com.alvezo.coinparty.google.bronzekey_d0_v1_v3", 4.99f);
	}

	/// <summary>
	/// Copies the two offered items into new objects and stores them in
	/// gSimulation.bundleItemsInBuyQueue, where PurchaseCompletIBundle reads them. If no valid
	/// offer exists, it hides the bundle and re-lays out the screen without starting a purchase.
	/// </summary>
	public static void BuyIBundle()
	{
		if (cShop.bundleItems != null && cShop.bundleItems.Length >= 2 && cShop.bundleItems[0] != null && cShop.bundleItems[1] != null)
		{
			mBundleItems[] itemsToBuy = new mBundleItems[2];
			itemsToBuy[0] = new mBundleItems();
			itemsToBuy[0].itemType = cShop.bundleItems[0].itemType;
			itemsToBuy[0].value = cShop.bundleItems[0].value;
			itemsToBuy[1] = new mBundleItems();
			itemsToBuy[1].itemType = cShop.bundleItems[1].itemType;
			itemsToBuy[1].value = cShop.bundleItems[1].value;
			gSimulation.bundleItemsInBuyQueue = itemsToBuy;
			cShop.Purchase("com.alvezo.coinparty.google.ibundle_v3", 4.99f);
		}
		else
		{
			cShop.isBundleEnabled = false;
			NGUITools.SetActive(cShop.refs.iBundle, false);
			cShop.AdjustScrollAndPrices();
		}
	}

	public static void BuyEBundle()
	{
		cShop.Purchase("com.alvezo.coinparty.google.ebundle_v3", 9.99f);
	}

	public static void BuyBBundle()
	{
		cShop.Purchase("com.alvezo.coinparty.amazon.bbundle_d0", 19.99f);
	}

	public static void BuyStarterBundle()
	{
		cAnalyticsInterface.StarterBundlePurchased();
		cShop.Purchase("com.alvezo.coinparty.google.starterpack_v3", 9.99f);
	}

	/// <summary>
	/// Scans row 0 of itemsCheckValueLst, then row 1, and picks each item whose balance is at or
	/// below the threshold, stopping at two. lastPickedIndex stops row 1 from repeating row 0's
	/// single pick, so the two items always differ. Example: potions 0, bucks 50, tokens 3, gold
	/// bars 500 picks potions in row 0 (0 &lt;= 0), skips them in row 1 and picks bucks there (50
	/// &lt;= 100), giving 3 potions and 15 bucks. With fewer than two matches the result is null.
	/// </summary>
	public static mBundleItems[] GetBundleType()
	{
		int lastPickedIndex = -1;
		int pickedCount = 0;
		// The order of balances and itemTypes must match the columns of itemsCheckValueLst and
		// itemsValueLst.
		int[] balances = new int[]
		{
			cMasterPrefs.Instance.InstantKarmaCount,
			cMasterPrefs.Instance.Dollars,
			cMasterPrefs.Instance.SpinTokens,
			cMasterPrefs.Instance.GoldBars
		};
		mBundleItems.ItemType[] itemTypes = new mBundleItems.ItemType[]
		{
			mBundleItems.ItemType.potion,
			mBundleItems.ItemType.bucks,
			mBundleItems.ItemType.spinToken,
			mBundleItems.ItemType.goldBars
		};
		mBundleItems[] pickedItems = new mBundleItems[2];
		for (int i = 0; i < 2; i++)
		{
			for (int j = 0; j < balances.Length; j++)
			{
				if (balances[j] <= cShop.itemsCheckValueLst[i, j] && lastPickedIndex != j)
				{
					pickedCount++;
					lastPickedIndex = j;
					pickedItems[pickedCount - 1] = new mBundleItems();
					pickedItems[pickedCount - 1].itemType = itemTypes[j];
					pickedItems[pickedCount - 1].value = cShop.itemsValueLst[j];
					if (pickedCount == pickedItems.Length)
					{
						return pickedItems;
					}
				}
			}
		}
		return null;
	}
}
