/*
 * Builds, in code, the object tree of a named scene, which the game code then finds by object name
 * and component. Build picks a builder by scene name. Each builder creates objects, attaches the
 * game's components and lets Wire fill the unset fields of each reference component with child
 * objects. It then adds the extra components those children need and turns off the ones that must
 * wait hidden. Wire leaves fields that were assigned before a fill alone, so the order of
 * assignment and fill matters throughout.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The scenes' objects, as the engine would load them from the scene files: named as the game
/// finds them, with the components and references that it reads.
/// </summary>
public static class GameScenes
{
    public static void Build(string scene)
    {
        // Scene names not listed here build nothing; SceneMain and SceneJungle share one table
        // layout.
        switch (scene)
        {
            case "StartScene":
                new GameObject("StartScene").AddComponent<StartScene>();
                break;
            case "SceneLoading":
                BuildLoading();
                break;
            case "SceneMain":
            case "SceneJungle":
                BuildTable();
                break;
        }
    }

    static void BuildLoading()
    {
        GameObject permanent = new GameObject("permanentUI");
        AppstateHelper app = permanent.AddComponent<AppstateHelper>();
        // The economy text is read from Resources/economy.txt beside the running program; if the
        // file is missing, ReadAllText throws before the rest of the scene is built.
        app.economyData = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "economy.txt")));
        // This Fill must run before the next line, because it is what creates the
        // uiLabNotification object that the lab notifications are added to.
        Wire.Fill(app);
        Wire.Fill(app.uiLabNotification.AddComponent<pLabNotifications>(),
            new Wire.Part("iconCoins", 10), new Wire.Part("iconKarma", 10), new Wire.Part("iconSpeical", 4));
        app.uiLabNotification.SetActive(false);
        permanent.AddComponent<CommonSettingsService>();
        permanent.AddComponent<cSaleSettings>();
        permanent.AddComponent<RewardController>();
        permanent.AddComponent<SceneSwitchHandler>();

        GameObject audio = new GameObject("AudioReferences");
        audio.transform.parent = permanent.transform;
        audio.AddComponent<AudioSource>();
        // Wire gives each AudioSource field of pAudioReferences its own child object named after
        // the field, so the four sources below are separate objects from the one added on the line
        // above.
        pAudioReferences sounds = Wire.Add<pAudioReferences>(audio);
        foreach (AudioSource music in new[] { sounds.BGMusicOcean, sounds.BGMusicJungle, sounds.BGMusicQuest, sounds.eventSound })
        {
            // The clip takes the name of the source's object, which Wire set to the field's name.
            music.clip = new AudioClip(music.name, 60f);
            music.gameObject.SetActive(false);
        }
    }

    static void BuildTable()
    {
        GameObject input = new GameObject("Input");
        cInput tap = input.AddComponent<cInput>();
        GameObject cam = new GameObject("InputCamera");
        // The input camera sits 10 units above the origin and, pitched 90 degrees about x, looks
        // straight down at the table.
        cam.transform.position = new Vector3(0f, 10f, 0f);
        cam.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
        tap.inputCamera = cam.AddComponent<Camera>();

        GameObject dropZone = new GameObject("DropZone");
        // The drop zone is found by its tag and layer; its box is 6 wide, 0.2 high and 4 deep,
        // centred 2 units toward negative z.
        dropZone.tag = "dropZone";
        dropZone.layer = 10;
        dropZone.transform.position = new Vector3(0f, 0f, -2f);
        dropZone.AddComponent<BoxCollider>().size = new Vector3(6f, 0.2f, 4f);

        // Makes Slot_1 to Slot_3, each tagged with its own name, e.g. the object Slot_2 tagged
        // "Slot_2".
        for (int i = 1; i <= 3; i++)
        {
            GameObject slot = new GameObject("Slot_" + i);
            slot.tag = "Slot_" + i;
            slot.AddComponent<BoxCollider>();
            slot.AddComponent<eWinningSlot>();
        }
        new GameObject("FlyingBox").AddComponent<cFlyingBox>();

        GameObject prefabs = new GameObject("InactiveReferences");
        pInactiveReferences spawnables = Wire.Add<pInactiveReferences>(prefabs);
        // coinSmall and prize are GameObject fields that the Wire.Add above created; they get
        // physics bodies here.
        spawnables.coinSmall.AddComponent<Rigidbody>();
        spawnables.prize.AddComponent<Rigidbody>();

        GameObject hud = new GameObject("HudReferences");
        // This is added plainly rather than through Wire.Add, so that the Fill below finds the
        // three fields set next already non-null and keeps the objects built for them.
        pHudReferences refs = hud.AddComponent<pHudReferences>();
        refs.changeUpcomingDialog = BuildUpcomingPrizeDialog(hud);
        BuildAdsConfirmationDialog(hud);
        refs.shopKit = Kit(hud, "ShopKit");
        refs.coinLabKit = Kit(hud, "CoinLabKit");
        // limiterIcons gets five children, limiterIcons0 to limiterIcons4, which
        // UpdateLimiterIcons in cHud switches on one by one.
        Wire.Fill(refs, new Wire.Part("limiterIcons", 5));
        foreach (GameObject effect in new[] { refs.coinCounterGlow, refs.karmaBarGlow, refs.prizeChangeGlow, refs.regenAnim })
        {
            effect.AddComponent<TweenAlpha>();
            effect.AddComponent<ResetTweenAlpha>();
        }
        foreach (GameObject effect in new[] { refs.coinShopBuzz, refs.limiterBuzz, refs.regenAnimMax })
        {
            effect.AddComponent<TweenScale>();
            effect.AddComponent<ResetTweenScale>();
        }
        // These start hidden until the HUD code shows them.
        foreach (GameObject dialog in new[] { refs.levelUpDialog, refs.needCoinsDialog, refs.instantKarmaDialog, refs.karmaPowerLockedDialog,
            refs.networkDialog, refs.errorDialog, refs.waiter, refs.zombieWarning, refs.rateUsDialog, refs.menuDialog, refs.karmaTutorialArrow })
        {
            dialog.SetActive(false);
        }

        // UIShopReferences starts active because its name begins with UI, although it sits under
        // the inactive ShopKit.
        pUIShopReferences shop = Kit(refs.shopKit, "UIShopReferences").AddComponent<pUIShopReferences>();
        // Every cell gets a pShopTabRef, and since that type's name begins with p, Wire fills its
        // fields with these same parts; each cell count must not exceed the number of prices that
        // SetPrices gets below, because it reads one price per cell.
        Wire.Fill(shop,
            new Wire.Part("tabTitles", 5), new Wire.Part("coinCells", 5, typeof(pShopTabRef)), new Wire.Part("dollarCells", 4, typeof(pShopTabRef)),
            new Wire.Part("spinTokenCells", 3, typeof(pShopTabRef)), new Wire.Part("potionCells", 3, typeof(pShopTabRef)),
            new Wire.Part("goldBarCells", 3, typeof(pShopTabRef)));
        foreach (GameObject tab in shop.tabTitles)
        {
            tab.AddComponent<UISprite>();
            tab.AddComponent<UILabel>();
        }
        shop.backBtn.AddComponent<UISprite>();
        // Each product cell's full price as set in the scene, and from which cell on the products
        // have a sale version (the sale shows those less 20%).
        SetPrices(shop.coinCells, 1, 0.99f, 4.99f, 9.99f, 19.99f, 49.99f);
        SetPrices(shop.dollarCells, 1, 1.99f, 4.99f, 9.99f, 19.99f);
        SetPrices(shop.spinTokenCells, 0, 4.99f, 9.99f, 19.99f);
        // With saleFrom 2, only the third potion cell, at 4.99, gets a sale; with saleFrom 0,
        // every spin token and gold bar cell does.
        SetPrices(shop.potionCells, 2, 0.99f, 1.99f, 4.99f);
        SetPrices(shop.goldBarCells, 0, 4.99f, 9.99f, 19.99f);

        pUICoinLabReferences lab = Kit(refs.coinLabKit, "UICoinLabReferences").AddComponent<pUICoinLabReferences>();
        Wire.Fill(lab,
            new Wire.Part("coin_slot_set", 10, typeof(pSlotReferences)), new Wire.Part("karma_slot_set", 10, typeof(pSlotReferences)),
            new Wire.Part("special_slot_set", 3, typeof(pSlotReferences)), new Wire.Part("levelStars", 10), new Wire.Part("checks", 3),
            new Wire.Part("dlgNeedRecipeRegular", 1), new Wire.Part("dlgNeedRecipeTweenables", 1, typeof(TweenScale)),
            new Wire.Part("dlgNeedDollarsRegular", 1), new Wire.Part("dlgNeedDollarsTweenables", 1, typeof(TweenScale)));
        lab.backBtn.AddComponent<UISprite>();
        lab.infoText.AddComponent<UILabel>();
        lab.infoText.AddComponent<TweenAlpha>();
        lab.infoDlgBg.AddComponent<TweenAlpha>();
        lab.infoDialog.SetActive(false);
        // The true includes inactive objects, which is needed because the lab lies under the
        // inactive CoinLabKit; without it, none of the slots made by the three slot sets above
        // would be found.
        foreach (pSlotReferences slot in lab.GetComponentsInChildren<pSlotReferences>(true))
        {
            slot.fillBar.AddComponent<UIFilledSprite>();
            slot.fillBarCover.AddComponent<UISprite>();
        }
    }

    static GameObject BuildUpcomingPrizeDialog(GameObject hud)
    {
        // The dialog starts inactive, since its name does not begin with UI, and the NextPrizeBtn
        // made at the end opens it.
        GameObject dialog = Kit(hud, "change_prize_dlg_group");
        cuUpcomingPrize upcoming = dialog.AddComponent<cuUpcomingPrize>();
        GameObject needMore = Kit(dialog, "NotEnoughCurrencyDlg");
        // Both not-enough fields are set before Fill(upcoming), so Fill leaves them as they are
        // and only fills the remaining fields.
        upcoming.notEnoughCurrencyDlg = Wire.Add<cHudNotEnoughCurrencyDialog>(needMore);
        upcoming.notEnoughDlg = needMore;
        Wire.Fill(upcoming);
        upcoming.topNonQuestPrizeSprite.gameObject.AddComponent<cUpcomingPrizeAnim>();
        upcoming.topNonQuestPrizeBuyBtn.AddComponent<BoxCollider>();
        upcoming.buyBtnGoldBarE.AddComponent<BoxCollider>();
        // The slide starts disabled; when it finishes, the tween sends AnimateBox to the dialog
        // object.
        TweenPosition slide = upcoming.prize.AddComponent<TweenPosition>();
        slide.enabled = false;
        slide.eventReceiver = dialog;
        slide.callWhenFinished = "AnimateBox";
        upcoming.nextQuestPrizeBottom.AddComponent<UISprite>();
        upcoming.boxPrefab.AddComponent<Animation>();
        GameObject button = new GameObject("NextPrizeBtn");
        button.transform.parent = hud.transform;
        // The button lives under the HUD rather than under the dialog, so it stays clickable while
        // the dialog is inactive.
        button.AddComponent<DialogButton>().dialog = dialog;
        return dialog;
    }

    // A HUD button (next prize, fairy): as its NGUI button components do, a click activates its
    // dialog and calls its Show.
    class DialogButton : MonoBehaviour
    {
        public GameObject dialog;

        void OnClick()
        {
            // Activation comes first because Unity does not deliver SendMessage to inactive
            // objects; some component on the dialog must have Show, or SendMessage reports a
            // missing receiver.
            dialog.SetActive(true);
            dialog.SendMessage("Show");
        }
    }

    // The fairy and its "watch a video for the bonus" dialog, which rolls the reward when it opens.
    static void BuildAdsConfirmationDialog(GameObject hud)
    {
        // The dialog stays inactive until the fairy's click opens it.
        GameObject dialog = Kit(hud, "AdsConfirmationDlg");
        Wire.Add<cAdsConfirmationDlg>(dialog);
        GameObject fairy = new GameObject("Fairy");
        fairy.transform.parent = hud.transform;
        fairy.AddComponent<DialogButton>().dialog = dialog;
        GameObject watch = new GameObject("FairyWatchVideoBtn");
        watch.transform.parent = dialog.transform;
        // The watch button is a child of the dialog, so it is only active once the dialog is open.
        watch.AddComponent<eWatchVideoClick>().placement = AdPlacement.Fairy;
    }

    static void SetPrices(GameObject[] cells, int saleFrom, params float[] prices)
    {
        // Reads prices[i] for each cell, so prices needs at least cells.Length entries. A cell
        // gets a sale when its index is at least saleFrom: saleFrom 1 on five coin cells marks
        // cells 1 to 4 but not the 0.99 cell.
        for (int i = 0; i < cells.Length; i++)
        {
            pShopTabRef cell = cells[i].GetComponent<pShopTabRef>();
            cell.price = prices[i];
            cell.hasSale = i >= saleFrom;
            cell.UpdateCell(0f, false);
        }
    }

    // An inactive child object, as a screen or dialog waits in the scene until it is opened.
    static GameObject Kit(GameObject parent, string name)
    {
        GameObject kit = new GameObject(name);
        kit.transform.parent = parent.transform;
        // Only names starting with "UI" start active: "UIShopReferences" is on, while "ShopKit"
        // and "AdsConfirmationDlg" are off.
        kit.SetActive(name.StartsWith("UI"));
        return kit;
    }
}
