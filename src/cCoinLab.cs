/*
 * Runs the upgrade lab screen, which has three tabs of slot cells (Chip, Karma, Special); each
 * cell shows one upgrade's level, recipe progress and research state. OnOpen caches the scene's
 * reference component, themes the header, and rebuilds the current tab through SetTab. SetTab
 * shows that tab's cells, hides the others, fills them through LoadSlots and then moves the scroll
 * camera to dragCameraOffset. Tick, called repeatedly, runs TickSlots once per second to advance
 * timers and finish research. StartResearch spends recipe prizes, and the speed-up and instant
 * paths spend dollars. SetTabToOpen must run before OnOpen to preselect a tab, and OnClose resets
 * the shared static state.
 */
using UnityEngine;
using System.Collections.Generic;

public static class cCoinLab
{
    /// <summary>
    /// Cached from the scene in OnOpen and set to null in OnClose. Most methods below dereference
    /// it without a check, so they may only run while the lab screen is open.
    /// </summary>
    public static pUICoinLabReferences refs;
    /// <summary>
    /// Time.time of the last TickSlots run. It starts at 0, so the first Tick after startup runs as
    /// soon as one second of game time has passed.
    /// </summary>
    static float coinTickStamp;


    // current state
    static UpgradeType currentTab = UpgradeType.Chip;
    /// <summary>
    /// Minimum number of seconds between two TickSlots runs.
    /// </summary>
    const float TICK_INTERVAL = 1f;
    /// <summary>
    /// OnClose never resets this flag, so the upgrade-chips achievement is validated on the first
    /// open only, for the life of the process.
    /// </summary>
    static bool achievementsCheckedPerSession = false;

    /// <summary>
    /// Maps an upgrade id to the seconds left in its research. TickSlots fills it only for the Chip
    /// tab, and OnOpen empties it.
    /// </summary>
    public static Dictionary<int, double> secondsLeftInUpgrade = new Dictionary<int, double>();
    /// <summary>
    /// Local Y position that UpdateCameraPosition gives the draggable camera. It is reset to 1200
    /// right after each use, so only the next SetTab sees any other value.
    /// </summary>
    public static float dragCameraOffset = 1200f;
    /// <summary>
    /// Set to false by SetTabToOpen. OnOpen then keeps the offset computed there instead of the
    /// jungle Karma default. OnClose sets it back to true.
    /// </summary>
    public static bool isNormalNavigation = true;
    /// <summary>
    /// True between OnOpen and OnClose. TickSlots and GetSlotCellsForTab use it to decide whether
    /// slot cells may be touched.
    /// </summary>
    public static bool uiInitialized = false;

	// need to keep track of sprites for dialogs so that they can go back to being hidden
	public static List<GameObject> activeDialogElements = new List<GameObject>();

    /// <summary>
    /// Preselects the tab, and for Chip and Karma the scroll offset, before the screen opens. Each
    /// cell step is 248 units down from 1200, clamped to [upperBound, 1200]. Example: Chip id 5
    /// gives real_id 3, and 1200 - 744 = 456. The Special tab keeps the current offset.
    /// </summary>
    public static void SetTabToOpen(UpgradeType tab_, int id)
    {
        isNormalNavigation = false;
        currentTab = tab_;
        
        if (currentTab != UpgradeType.Special)
        {
            float upperBound = 0;
            // Lowest offset the clamp below allows: -664 for the longer Karma list and -280
            // otherwise.
            upperBound = currentTab == UpgradeType.Karma ? -664 : -280;

            if (currentTab == UpgradeType.Karma)
            {
                // Karma ids 5 and 7 scroll to the rows of ids 9 and 8. Id 5 is tested first; it
                // becomes 9, which the id == 7 test does not match. Example: id 5 becomes 9, so
                // real_id is 7, and 1200 - 1736 = -536, which stays above -664.
                if (id == 5)
                {
                    id = 9;
                }
                if (id == 7)
                {
                    id = 8;
                }
            }

            // Ids 1 and 2 map to rows 0 and 1. Any id above 2 loses 2, so ids 2 and 3 both give
            // row 1.
            int real_id = id > 2 ? id - 2 : (id - 1);

            dragCameraOffset = 1200f - 248f * real_id;
            // Example of the clamp: id 0 gives real_id -1 and an offset of 1448, which is clamped
            // to 1200.
            if (dragCameraOffset > 1200)
            {
                dragCameraOffset = 1200;
            }
            else if (dragCameraOffset < upperBound)
            {
                dragCameraOffset = upperBound;
            }
        }
    }

    /// <summary>
    /// Order matters here: refs must be set before theming and SetTab use it. uiInitialized turns
    /// true only after the tab is built, so TickSlots does not write to cells before LoadSlots has
    /// filled them.
    /// </summary>
    public static void OnOpen(GameObject sceneGroup)
    {
        // Clears stale timers from the previous session; the Chip-tab ticks refill it.
        secondsLeftInUpgrade.Clear();
        // The reference component lives on a child found by name. Transform.Find returns null when
        // no such child exists, so a missing child stops OnOpen here.
        refs = sceneGroup.transform.Find("UICoinLabReferences").GetComponent<pUICoinLabReferences>();

        UpdateHeaderFooterTextures();

		// When the screen is opened normally on the Karma tab of the jungle table, the camera uses
		// a fixed -70 offset. An offset chosen by SetTabToOpen is left alone.
		if (isNormalNavigation && currentTab == UpgradeType.Karma && cTable.IsJungleTable())
		{
			dragCameraOffset = -70;
		}

		// Forced because currentTab already equals the requested tab, and SetTab would otherwise
		// return without building anything.
		SetTab(currentTab, true);

        uiInitialized = true;

        // Enables scrolling and clears the global opening flag once the tab content exists.
        refs.scrollDetector.enabled = true;
        cUI.openingUI = false;

        // more frequent unload of Unity assets
        Resources.UnloadUnusedAssets();

        // verify that we have earned the achievement
        cLeaderboards.ValidateCometCoinAchievement();

        // The chips achievement is checked once per process, as described at the field. The
        // comet-coin check above runs on every open.
        if (!achievementsCheckedPerSession)
        {
            cLeaderboards.ValidateUpgradeChipsAchievement();
            achievementsCheckedPerSession = true;
        }

        // The analytics event carries the current dollar balance as a string.
        Dictionary<string, object> dimensions = new Dictionary<string, object>();
        dimensions.Add("Dollars", cMasterPrefs.Instance.Dollars.ToString());
        cAnalyticsInterface.UIOpen("Upgrade UI Open", dimensions);

        cLoadingView.Hide();
    }

    /// <summary>
    /// Ocean keeps the header, footer and back button as placed in the scene. Any other table id
    /// switches to the jungle header and footer and to the jungle back-button sprite.
    /// </summary>
    private static void UpdateHeaderFooterTextures()
    {
        if (cMasterPrefs.Instance.TableId == (int)TableType.OCEAN)
        {
            return;
        }

        refs.jungleHeaderFooterParent.SetActive(true);
        // Only the first UISprite found under the back button is changed.
        refs.backBtn.GetComponentsInChildren<UISprite>()[0].spriteName = "back_button_jungle";

        refs.oceanHeaderFooterParent.SetActive(false);
    }


    public static void OnClose()
    {
        // With refs null, RefreshBucks does nothing and the refs-guarded step in TickSlots is
        // skipped until the next OnOpen.
        refs = null;
        uiInitialized = false;

        // default state
        currentTab = UpgradeType.Chip;
        // The next OnOpen then starts on the Chip tab unless SetTabToOpen runs first.
        isNormalNavigation = true;

        // reset tracking variables for dialogs
        activeDialogElements.Clear();
    }

    public static void RefreshBucks()
    {
        // The null check lets callers update the balance whether or not the lab is open.
        if (refs != null)
        {
            refs.dollars.text = cMasterPrefs.Instance.Dollars.ToString();
        }
    }


    /// <summary>
    /// Rebuilds every cell of one tab from saved data: it resets the cell, sets the level label and
    /// stars, shows recipe counts or check marks, and shows the widgets for the slot's state. The
    /// cell order gives the upgrade ids. On the Special tab id 3 is skipped, so the cells show ids
    /// 1, 2 and 4.
    /// </summary>
    public static void LoadSlots(UpgradeType type)
    {
        refs.dollars.text = cMasterPrefs.Instance.Dollars.ToString();

        List<GameObject> slot_cells;

        if (type == UpgradeType.Chip)
        {
            UpdateCoinCellsBgNeon();
            slot_cells = refs.coin_slot_set;
        }
        else if (type == UpgradeType.Karma)
        {
            UpdateKarmaCellsBgNeon();
            slot_cells = refs.karma_slot_set;
        }
        else
        {
            UpdateSpecialsCellsBgNeon();
            slot_cells = refs.special_slot_set;
        }

        int id = 1;

        foreach (GameObject o in slot_cells)
        {
            // HideDynamic runs first so that widgets from an earlier state of the cell do not stay
            // visible; the code below enables only those that fit the current state.
            pSlotReferences s = o.GetComponent<pSlotReferences>();
            HideDynamic(s);

            // determine difference slot contents
            if (type == UpgradeType.Karma)
            {
                // On Karma cells 1, 3 and 4 the label is renamed once quest cards 2, 3 and 1,
                // respectively, are revealed. Otherwise the authored name stays.
                if (id == 1 && cQuestData.IsCardRevealed(2))
                {
                    s.lblName.text = "Super Shield";
                }
                else if (id == 3 && cQuestData.IsCardRevealed(3))
                {
                    s.lblName.text = "Super Dozer";
                }
                else if (id == 4 && cQuestData.IsCardRevealed(1))
                {
                    s.lblName.text = "Super Cannon";
                }
            }
            else if (type == UpgradeType.Special)
            {
                // skip upgrade 3
                if (id == 3)
                {
                    // Example: the third Special cell reads id 4, and the id++ at the end of the
                    // loop continues from there.
                    id = id + 1;
                }
            }

            int upgradeLevel = cUpgradesData.GetUpgradeLevel(type, id);

            s.lblLevel.text = "Level " + upgradeLevel.ToString();

            // Activates the first upgradeLevel stars. levelStars must hold at least as many
            // entries as the highest level, which is 10 here.
            for (int i = 0; i < upgradeLevel; i++)
            {
                NGUITools.SetActive(s.levelStars[i], true);
            }


            // Karma ids above 5 count prizes of type 1; all others use type 0. StartResearch
            // applies the same id > 5 test when it consumes prizes.
            int recipePrizeType = 0;

            if (type == UpgradeType.Karma && id > 5)
            {
                recipePrizeType = 1;
            }

            mRecipe recipe = cData.GetRecipeForUpgrade(type, id, upgradeLevel);

            // The three recipe ingredients are counted with colour indexes 0, 1 and 2, one index
            // per recipe slot.
            int p1 = cPrizeData.GetCountForPrizeWithColor(recipePrizeType, recipe.prize1, 0);
            int p2 = cPrizeData.GetCountForPrizeWithColor(recipePrizeType, recipe.prize2, 1);
            int p3 = cPrizeData.GetCountForPrizeWithColor(recipePrizeType, recipe.prize3, 2);

            int state = cUpgradesData.GetUpgradeState(type, id);
            // Show level upgrade recipe items
            if (p1 >= recipe.prize1Count || upgradeLevel == 10 || state == (int)LabSlotState.Active)
            {
                NGUITools.SetActive(s.checks[0], true);
                NGUITools.SetActive(s.lblCount1.gameObject, false);
            }
            else
            {
                s.lblCount1.text = p1 + "/" + recipe.prize1Count;
                NGUITools.SetActive(s.lblCount1.gameObject, true);

            }
            if (p2 >= recipe.prize2Count || upgradeLevel == 10 || state == (int)LabSlotState.Active)
            {
                NGUITools.SetActive(s.checks[1], true);
                NGUITools.SetActive(s.lblCount2.gameObject, false);
            }
            else
            {
                s.lblCount2.text = p2 + "/" + recipe.prize2Count;
                NGUITools.SetActive(s.lblCount2.gameObject, true);
            }
            if (p3 >= recipe.prize3Count || upgradeLevel == 10 || state == (int)LabSlotState.Active)
            {
                NGUITools.SetActive(s.checks[2], true);
                NGUITools.SetActive(s.lblCount3.gameObject, false);
            }
            else
            {
                s.lblCount3.text = p3 + "/" + recipe.prize3Count;
                NGUITools.SetActive(s.lblCount3.gameObject, true);
            }

            // UI, Timers, Btns, Costs
            if (upgradeLevel == 10)
            {
                NGUITools.SetActive(s.maxedOut, true);
            }
            else if (state == (int)LabSlotState.Inactive)
            {
                NGUITools.SetActive(s.btnResearch.transform.parent.gameObject, true);
                NGUITools.SetActive(s.btnInstant.transform.parent.gameObject, true);
                NGUITools.SetActive(s.lblInstantCost.gameObject, true);
                s.lblInstantCost.text = gEconomy.researchSpeedups[upgradeLevel + 1].instantCost.ToString();
            }
            else if (state == (int)LabSlotState.Active)
            {
                NGUITools.SetActive(s.fillBar, true);
                NGUITools.SetActive(s.fillBarCover, true);
                NGUITools.SetActive(s.btnSpeedUp.transform.parent.gameObject, true);
                NGUITools.SetActive(s.lblTime.gameObject, true);
                NGUITools.SetActive(s.btnSpeedUp.transform.parent.gameObject, true);
                NGUITools.SetActive(s.lblSpeedUpCost.gameObject, true);
                s.lblSpeedUpCost.text = gEconomy.researchSpeedups[upgradeLevel + 1].dollars.ToString();
            }

            // Applies the table theme after the state widgets are enabled.
            UpdateBtnTextures(s);
            UpdateFillBarTextures(s);
            id++;
        }
    }

    /// <summary>
    /// Update the sprites of the buttons on the slot cell.
    /// Called from LoadSlots
    /// </summary>
    /// <param name="slotRefs">Reference component of the slot cell.</param>
    private static void UpdateBtnTextures(pSlotReferences slotRefs)
    {
        // Ocean returns at once and keeps the authored sprites. Jungle gives all three buttons the
        // jungle sprite. Any other table id matches no case, so empty sprite names are assigned
        // below.
        string researchButtonSprite = string.Empty;
        string instantButtonSprite = string.Empty;
        string speedUpButtonSprite = string.Empty;
        switch (cMasterPrefs.Instance.TableId)
        {
            case (int)TableType.OCEAN:
                return; // we don't need to do anything
            case (int)TableType.JUNGLE:
                researchButtonSprite = "jungle_button";
                instantButtonSprite = "jungle_button";
                speedUpButtonSprite = "jungle_button";
                break;
        }

        // get ref to each ui sprite and swap where required
        UISprite sprite = null;
        // GetComponentInChildren returns null when the button has no UISprite, and that button is
        // then skipped.
        sprite = slotRefs.btnResearch.GetComponentInChildren<UISprite>();
        if (sprite != null)
        {
            sprite.spriteName = researchButtonSprite;
            sprite.MakePixelPerfect();
        }

        sprite = slotRefs.btnInstant.GetComponentInChildren<UISprite>();
        if (sprite != null)
        {
            sprite.spriteName = instantButtonSprite;
            sprite.MakePixelPerfect();
        }

        sprite = slotRefs.btnSpeedUp.GetComponentInChildren<UISprite>();
        if (sprite != null)
        {
            sprite.spriteName = speedUpButtonSprite;
            sprite.MakePixelPerfect();
        }
    }

    /// <summary>
    /// Update the sprites of the progress bar on the slot cell.
    /// Called from LoadSlots
    /// </summary>
    /// <param name="slotRefs">Reference component of the slot cell.</param>
    private static void UpdateFillBarTextures(pSlotReferences slotRefs)
    {
        // Ocean returns before anything is applied, so the bar keeps its authored look. Jungle
        // tints the fill and swaps the cover sprite. Any other table id applies white and an empty
        // cover sprite name.
        Color barColor = Color.white;
        string barCoverSprite = string.Empty;
        switch (cMasterPrefs.Instance.TableId)
        {
            case (int)TableType.OCEAN:
                barColor = new Color(255.0f, 100.0f, 0.0f);
                return;
            case (int)TableType.JUNGLE:
                barColor = new Color(160.0f / 255.0f, 0.0f, 1.0f);
                barCoverSprite = "j.upgrading_bar";
                break;
        }

        // Each component is looked up and applied only when present, so cells without it are
        // skipped.
        UIFilledSprite filledSprite = slotRefs.fillBar.GetComponent<UIFilledSprite>();
        if (filledSprite != null)
        {
            filledSprite.color = barColor;
        }

        UISprite barSprite = slotRefs.fillBarCover.GetComponent<UISprite>();
        if (barSprite != null)
        {
            barSprite.spriteName = barCoverSprite;
            barSprite.MakePixelPerfect();
        }
    }


    /// <summary>
    /// Throttles research updates to one per TICK_INTERVAL of game time. Example: with the last run
    /// at 10.2, a call at 11.1 returns (0.9 &lt; 1), and a call at 11.2 runs and stores 11.2.
    /// </summary>
    public static void Tick()
    {
        float stamp = Time.time;

        if (stamp - coinTickStamp < TICK_INTERVAL) { return; }

        coinTickStamp = stamp;
        TickSlots();
    }

    /// <summary>
    /// Checks every upgrade id of currentTab only, from 1 up to GetTotalCellsForTab. For each
    /// active research it computes the time left, refreshes the cell's bar while the lab is shown,
    /// and completes the research when less than a second remains.
    /// </summary>
    private static void TickSlots()
    {
        int totalCellsForTab = GetTotalCellsForTab();
        List<GameObject> cells = GetSlotCellsForTab();

        for (int i = 1; i <= totalCellsForTab; i++)
        {
            mUpgradeState upgrade = cUpgradesData.GetUpgrade(currentTab, i);
            int upgradeLevel = upgrade.upgradelevel;


            if (upgrade.slotState == (int)LabSlotState.Active)
            {
                // Elapsed time runs from the stored research start to the local clock. Example: a
                // period of 3600 s with 3000 s elapsed leaves 600 s.
                System.TimeSpan elapsedTime = System.DateTime.Now.Subtract(upgrade.GetResearchTime());
                float researchPeriod = gEconomy.researchSpeedups[upgradeLevel + 1].researchTime;
                double timeLeft = researchPeriod - elapsedTime.TotalSeconds;

                // On the Chip and Karma tabs, cell index = id - 1.
                int tabCellsIndex = i - 1;

                if (currentTab == UpgradeType.Chip)
                {
                    // just for a tutorial we are shortening the time taken for the upgrade to be completed to 5 secs
                    if (cTutorialData.IsTutorialStepInComplete(TutorialSteps.tStepUpgradeComplete))
                    {
                        timeLeft = 5.0 - elapsedTime.TotalSeconds;
                        cLabNotification.UpdateTutorialUpgradeTimer((int)timeLeft);
                    }

                    UpdateNotificationInfo(i, timeLeft);
                }
                else if (currentTab == UpgradeType.Special)
                {
                    // Because slot3 doesn't partake in SpecialsUI - we instead iterate using offset to the SUI cells
                    tabCellsIndex = (i >= 4) ? (i - 2) : (i - 1);
                }
                else
                {
                    // Karma Chips are displayed in notifications window, currently we only create notifications for Coin Lab chips
                }

                // GetSlotCellsForTab returns the cells only under this same condition, so cells is
                // read only when it is not null.
                if (cUI.activeId == cUI.UI.coinLab && uiInitialized)
                {
                    pSlotReferences slotRefs = cells[tabCellsIndex].GetComponent<pSlotReferences>();
                    UpdateResearchBar(slotRefs, elapsedTime, researchPeriod, timeLeft);
                }

                // complete Research if required state
                if (timeLeft < 1.0)
                {
                    cUpgradesData.IncrementUpgradeLevel(currentTab, i);
                    // Keeps the local level in step so the notification shows the level just
                    // reached.
                    upgradeLevel = upgradeLevel + 1;

                    // update notification icon
                    cLabNotification.ShowNotification(currentTab, i, upgradeLevel, false);

                    cAnalyticsInterface.UpgradCompleted(currentTab, i);

                    if (refs != null)
                    {
                        pSlotReferences sRef = cells[tabCellsIndex].GetComponent<pSlotReferences>();
                        NGUITools.SetActive(sRef.bgNeon, false);
                    }

                    // Reloads the whole tab so the finished slot shows its new level and its
                    // inactive or maxed state.
                    if (cUI.activeId == cUI.UI.coinLab && uiInitialized)
                    {
                        LoadSlots(currentTab);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the cell list of currentTab, or null when the lab is not the active UI, is not
    /// initialized, or refs is missing.
    /// </summary>
    private static List<GameObject> GetSlotCellsForTab()
    {
        if (cUI.activeId == cUI.UI.coinLab && uiInitialized)
        {
            if (refs != null)
            {
                if (currentTab == UpgradeType.Chip)
                {
                    return refs.coin_slot_set;
                }
                else if (currentTab == UpgradeType.Karma)
                {
                    return refs.karma_slot_set;
                }
                else
                {
                    return refs.special_slot_set;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Number of upgrade ids per tab. Special counts 4 ids, including id 3, which has no cell.
    /// </summary>
    private static int GetTotalCellsForTab()
    {
        if (currentTab == UpgradeType.Chip)
        {
            return 10;
        }
        else if (currentTab == UpgradeType.Karma)
        {
            return 10;
        }
        else
        {
            return 4;
        }
    }

    private static void UpdateNotificationInfo(int upgradeId, double timeLeft)
    {
        // The entry is removed first because Dictionary.Add throws on a key that already exists.
        // The pair of calls overwrites the old value.
        if (secondsLeftInUpgrade.ContainsKey(upgradeId))
        {
            secondsLeftInUpgrade.Remove(upgradeId);
        }
        secondsLeftInUpgrade.Add(upgradeId, timeLeft);
    }

    /// <summary>
    /// Update the time and fillbar for the slot cells based on research progree.
    /// </summary>
    private static void UpdateResearchBar(pSlotReferences slotRefs, System.TimeSpan elapsedTime, float researchPeriod, double timeLeft)
    {
        // The fill is elapsed / period, capped at 1. Example: 900 of 3600 s gives 0.25.
        System.TimeSpan t = System.TimeSpan.FromSeconds(timeLeft);

        slotRefs.fillBar.GetComponent<UIFilledSprite>().fillAmount = Mathf.Min(1f, ((float)elapsedTime.TotalSeconds / researchPeriod));

        // Each part is padded to two digits, so 3725 seconds left reads "01:02:05". TimeSpan.Hours
        // excludes whole days.
        string answer = string.Format("{0,2:D2}", t.Hours);
        answer = answer + ":" + string.Format("{0,2:D2}", t.Minutes);
        answer = answer + ":" + string.Format("{0,2:D2}", t.Seconds);
        slotRefs.lblTime.text = answer;
    }

    /// <summary>
    /// Hide/Reset the additional information for slot cells.
    /// </summary>
    public static void HideDynamic(pSlotReferences slotRefs)
    {
        // Turns off every state-dependent widget of a cell. LoadSlots then turns back on only
        // those the current state needs.
        foreach (GameObject o in slotRefs.levelStars)
        {
            NGUITools.SetActive(o, false);
        }
        foreach (GameObject check in slotRefs.checks)
        {
            NGUITools.SetActiveSelf(check, false);
        }
        NGUITools.SetActive(slotRefs.fillBar, false);
        NGUITools.SetActive(slotRefs.fillBarCover, false);
        NGUITools.SetActive(slotRefs.btnResearch.transform.parent.gameObject, false);
        NGUITools.SetActive(slotRefs.btnSpeedUp.transform.parent.gameObject, false);
        NGUITools.SetActive(slotRefs.maxedOut, false);
        NGUITools.SetActive(slotRefs.lblTime.gameObject, false);
        NGUITools.SetActive(slotRefs.btnInstant.transform.parent.gameObject, false);
        NGUITools.SetActive(slotRefs.lblInstantCost.gameObject, false);
        NGUITools.SetActive(slotRefs.lblSpeedUpCost.gameObject, false);
    }

    public static void SetTab(UpgradeType id, bool forceTab = false)
    {
        // Selecting the tab already shown does nothing unless forceTab is set, as it is in OnOpen.
        if ((currentTab == id) && (forceTab == false))
        {
            return;
        }

        currentTab = id;

        // Any UpgradeType other than Chip or Karma builds the Specials tab.
        switch (id)
        {
            case UpgradeType.Chip:
                SetCoinTab();
                break;
            case UpgradeType.Karma:
                SetKarmaTab();
                break;
            default:
                SetSpecialsTab();
                break;
        }

        // Runs last, after the cells are active and filled, and uses up dragCameraOffset.
        UpdateCameraPosition();
    }

    private static void SetCoinTab()
    {
        // Shows this tab's cells before they are filled; HideOtherTabWidgets then hides the other
        // two tabs.
        foreach (GameObject o in refs.coin_slot_set)
        {
            NGUITools.SetActive(o, true);
        }

        UpdateTabHeadings();
        UpdateBackground();
        HideOtherTabWidgets();
        LoadSlots(UpgradeType.Chip);

        // Only the Chip tab updates the tutorial arrow.
        SetTutorialArrowState();
    }


    private static void SetTutorialArrowState()
    {
        // The arrow shows only while the research-start tutorial step should be shown.
        if (cTutorialData.ShouldShowTutorial(TutorialSteps.tStepUpgradeStarted))
        {
            refs.tutorialArrow.SetActive(true);
        }
        else
        {
            refs.tutorialArrow.SetActive(false);
        }
    }

    static void UpdateCoinCellsBgNeon()
    {
        // Highlights each Chip cell whose upgrade is ready. Cell n (counting from 1) is upgrade id
        // n. The method does nothing unless the lab is the active UI with refs set.
        if (!IsLabSceneAndRefrencesSet()) { return; }

        int i = 1;
        foreach (GameObject o in refs.coin_slot_set)
        {
            NGUITools.SetActive(o.GetComponent<pSlotReferences>().bgNeon, cUpgradesData.IsUpgradeReady(UpgradeType.Chip, i));
            ++i;
        }
    }

    /// <summary>
    /// Cells with zero-based index 4 to 9 are locked behind quest cards: 4 behind card 4, 5 behind
    /// 7, 6 behind 2, 7 behind 6, 8 behind 5 and 9 behind 8. Cells 0 to 3 are not changed here.
    /// </summary>
    private static void SetKarmaTab()
    {
        int slotIndex = 0;
        foreach (GameObject o in refs.karma_slot_set)
        {
            NGUITools.SetActive(o, true);

            // Handle locked cells
            switch (slotIndex)
            {
                case 4:
                    UpdateLockedCellUI(o, cQuestData.IsCardRevealed(4));
                    break;

                case 5:
                    UpdateLockedCellUI(o, cQuestData.IsCardRevealed(7));
                    break;

                case 6:
                    bool isCardRevealed = cQuestData.IsCardRevealed(2);
                    UpdateLockedCellUI(o, isCardRevealed);
                    break;

                case 7:
                    UpdateLockedCellUI(o, cQuestData.IsCardRevealed(6));
                    break;

                case 8:
                    UpdateLockedCellUI(o, cQuestData.IsCardRevealed(5));
                    break;

                case 9:
                    UpdateLockedCellUI(o, cQuestData.IsCardRevealed(8));
                    break;
            }

            ++slotIndex;
        }

        UpdateTabHeadings();
        UpdateBackground();
        HideOtherTabWidgets();
        LoadSlots(UpgradeType.Karma);
    }

    private static void UpdateLockedCellUI(GameObject slot, bool isRevealed)
    {
        // A revealed card shows the cell's unlock widgets and hides the quest button; an
        // unrevealed card does the reverse.
        NGUITools.SetActive(slot.GetComponent<pSlotReferences>().unlockStates, isRevealed);
        NGUITools.SetActive(slot.GetComponent<pSlotReferences>().btnQuest, !isRevealed);
    }

    static void UpdateKarmaCellsBgNeon()
    {
        if (!IsLabSceneAndRefrencesSet()) { return; }

        int i = 1;
        foreach (GameObject o in refs.karma_slot_set)
        {
            NGUITools.SetActive(o.GetComponent<pSlotReferences>().bgNeon, cUpgradesData.IsUpgradeReady(UpgradeType.Karma, i));
            ++i;
        }
    }

    static bool IsLabSceneAndRefrencesSet()
    {
        // True only while the lab is the active UI and refs and its Karma cell list are set. The
        // three bgNeon methods rely on this.
        return ((cUI.activeId == cUI.UI.coinLab) && (refs != null) && (refs.karma_slot_set != null));
    }

    static void SetSpecialsTab()
    {
        foreach (GameObject o in refs.special_slot_set)
        {
            NGUITools.SetActive(o, true);
        }

        UpdateTabHeadings();
        UpdateBackground();
        HideOtherTabWidgets();
        LoadSlots(UpgradeType.Special);
    }

    /// <summary>
    /// Cells are matched to ids 1, 2 and 4. When i reaches 3 it is bumped to 4 before readiness is
    /// checked.
    /// </summary>
    static void UpdateSpecialsCellsBgNeon()
    {
        if (!IsLabSceneAndRefrencesSet()) { return; }

        int i = 1;
        foreach (GameObject o in refs.special_slot_set)
        {
            // skip 3
            if (i == 3)
            {
                ++i;
            }

            bool upgradeReady = cUpgradesData.IsUpgradeReady(UpgradeType.Special, i);
            NGUITools.SetActive(o.GetComponent<pSlotReferences>().bgNeon, upgradeReady);
            ++i;
        }
    }

    #region Tab Headings

    /// <summary>
    /// Every tab and outline is first reset to depth 10 and full alpha. The selected tab's outline
    /// then rises to 11, and the other tabs drop below 10 at half alpha. Example: with Chip
    /// selected, the chip outline is at 11, the chip tab at 10, Karma at 9 and Special at 8.
    /// </summary>
    static void UpdateTabHeadings()
    {
        int passiveDepth = 10;
        int fullAlphaUnit = 1;
        float lessAlpha = 0.5f;

        // Set the Tabs depths and active alphas
        refs.chipTabOutline.depth = refs.chipTab.depth = passiveDepth;
        refs.karmaTabOutline.depth = refs.karmaTab.depth = passiveDepth;
        refs.specialTabOutline.depth = refs.specialTab.depth = passiveDepth;

        refs.chipTab.alpha = refs.chipTabOutline.alpha = fullAlphaUnit;
        refs.specialTab.alpha = refs.specialTabOutline.alpha = fullAlphaUnit;
        refs.karmaTab.alpha = refs.karmaTabOutline.alpha = fullAlphaUnit;

        // Custom Tweaks
        if (currentTab == UpgradeType.Chip)
        {
            refs.chipTab.depth = passiveDepth;
            refs.chipTabOutline.depth = passiveDepth + 1;
            refs.karmaTab.depth = refs.karmaTabOutline.depth = passiveDepth - 1;
            refs.specialTab.depth = refs.specialTabOutline.depth = passiveDepth - 2;
            refs.specialTab.alpha = refs.specialTabOutline.alpha = lessAlpha;
            refs.karmaTab.alpha = refs.karmaTabOutline.alpha = lessAlpha;

        }
        // These are separate if checks, not else-if, so at most one matches and any other value
        // keeps the reset state.
        if (currentTab == UpgradeType.Karma)
        {
            refs.chipTab.depth = refs.chipTabOutline.depth = passiveDepth - 1;
            refs.karmaTab.depth = passiveDepth;
            refs.karmaTabOutline.depth = passiveDepth + 1;
            refs.specialTab.depth = refs.specialTabOutline.depth = passiveDepth - 1;
            refs.specialTab.alpha = refs.specialTabOutline.alpha = lessAlpha;
            refs.chipTab.alpha = refs.chipTabOutline.alpha =  lessAlpha;

        }
        if (currentTab == UpgradeType.Special)
        {
            refs.chipTab.depth = refs.chipTabOutline.depth = passiveDepth - 2;
            refs.karmaTab.depth = refs.karmaTabOutline.depth = passiveDepth - 1;
            refs.specialTab.depth = passiveDepth;
            refs.specialTabOutline.depth = passiveDepth + 1;
            refs.chipTab.alpha = refs.chipTabOutline.alpha =  lessAlpha;
            refs.karmaTab.alpha = refs.karmaTabOutline.alpha = lessAlpha;
        }
    }

    #endregion


    static void UpdateBackground()
    {
        // Each tab has its own camera, glow and back-button colours. The chequer texture gets the
        // same faint white tint on every tab.
        if(currentTab == UpgradeType.Chip)
        {
            refs.camBackground.GetComponent<Camera>().backgroundColor = new Color(0.0f, 0.19215687f, 0.15294118f);
            refs.bgChessTexture.color = new Color(1, 1, 1, 0.039215688f);
            refs.bgGlowLeft.color = new Color(0.05882353f, 0.45490196f, 0.3764706f);
            refs.back_button_bg.color = new Color(0.050980393f, 0.2509804f, 0.20392157f);
        }
        else if(currentTab == UpgradeType.Karma)
        {
            refs.camBackground.GetComponent<Camera>().backgroundColor = new Color(0.3529412f, 0.105882354f, 0.011764706f);
            refs.bgChessTexture.color = new Color(1, 1, 1, 0.039215688f);
            refs.bgGlowLeft.color = new Color(0.6039216f, 0.1882353f, 0.03137255f);
            refs.back_button_bg.color = new Color(0.29803923f, 0.12156863f, 0.023529412f);            
        }
        else
        {
            refs.camBackground.GetComponent<Camera>().backgroundColor = new Color(0.37254903f, 0.03529412f, 0.08235294f);
            refs.bgChessTexture.color = new Color(1, 1, 1, 0.039215688f);
            refs.bgGlowLeft.color = new Color(0.6313726f, 0.14901961f, 0.21568628f);
            refs.back_button_bg.color = new Color(0.39215687f, 0.08627451f, 0.1254902f);
        }
    }

    /// <summary>
    /// Deactivates the cells of the two tabs that are not selected. Any value other than Chip or
    /// Karma is treated as Special.
    /// </summary>
    static void HideOtherTabWidgets()
    {
        if (currentTab == UpgradeType.Chip)
        {
            foreach (GameObject o in refs.karma_slot_set)
            {
                NGUITools.SetActive(o, false);
            }
            foreach (GameObject o in refs.special_slot_set)
            {
                NGUITools.SetActive(o, false);
            }
        }
        else if (currentTab == UpgradeType.Karma)
        {
            foreach (GameObject o in refs.coin_slot_set)
            {
                NGUITools.SetActive(o, false);
            }
            foreach (GameObject o in refs.special_slot_set)
            {
                NGUITools.SetActive(o, false);
            }
        }
        else
        {
            foreach (GameObject o in refs.karma_slot_set)
            {
                NGUITools.SetActive(o, false);
            }
            foreach (GameObject o in refs.coin_slot_set)
            {
                NGUITools.SetActive(o, false);
            }
        }
    }

    static void UpdateCameraPosition()
    {
        //kills any springs and snaps camera to the offset
        SpringPosition sp = refs.draggable_camera.GetComponent<SpringPosition>();
        if (sp != null)
        {
            // Removes any running SpringPosition first, so that an active spring does not keep
            // moving the camera away from the position set below.
            Object.Destroy(sp);
        }

        refs.draggable_camera.GetComponent<Camera>().transform.localPosition = new Vector3(0, dragCameraOffset, 0);
        // Resets to the 1200 default, so later tab switches without SetTabToOpen use that
        // position.
        dragCameraOffset = 1200;

    }

    /// <summary>
    /// Begins timed research on one upgrade of currentTab, but only if the player owns every recipe
    /// ingredient. On success the prizes are spent, the research starts, the cell's ready highlight
    /// turns off, the tab is redrawn and ticked at once so the timer shows, and a notification for
    /// the next level is raised. Otherwise the need-recipe dialog opens.
    /// </summary>
    public static void StartResearch(int upgradedId)
    {
        int upgradLevel = cUpgradesData.GetUpgradeLevel(currentTab, upgradedId);

        mRecipe recipe = cData.GetRecipeForUpgrade(currentTab, upgradedId, upgradLevel);
        bool isKarmaPlus = false;
        int karmaPrizes = 0;

        // Karma ids above 5 use the second prize set, both to check the recipe (isKarmaPlus) and
        // to consume it (karmaPrizes = 1).
        if (currentTab == UpgradeType.Karma && upgradedId > 5)
        {
            karmaPrizes++;
            isKarmaPlus = true;
        }

        //if player has the items to start research
        if (PlayerHasItems(recipe, isKarmaPlus))
        {
            cPrizeData.ConsumePrizeWithRecipe(karmaPrizes, recipe);

            // Cell index = id - 1. On the Special tab, id 4 gives index 3, which is lowered to 2
            // because id 3 has no cell.
            int bgNeonIndex = upgradedId - 1;
            cUpgradesData.StartUpgradeResearch(currentTab, upgradedId);
            if (currentTab == UpgradeType.Chip)
            {
                NGUITools.SetActive(refs.coin_slot_set[bgNeonIndex].GetComponent<pSlotReferences>().bgNeon, false);
            }
            else if (currentTab == UpgradeType.Karma)
            {
                NGUITools.SetActive(refs.karma_slot_set[bgNeonIndex].GetComponent<pSlotReferences>().bgNeon, false);
            }
            else
            {
                // Because slot3 doesn't partake in SpecialsUI - we instead iterate using offset to the SUI cells
                bgNeonIndex = (bgNeonIndex >= 3) ? (bgNeonIndex - 1) : (bgNeonIndex);
                NGUITools.SetActive(refs.special_slot_set[bgNeonIndex].GetComponent<pSlotReferences>().bgNeon, false);
            }

            LoadSlots(currentTab);
            // Ticking right away fills the bar and timer of the new research without waiting up to
            // a second for the next Tick.
            TickSlots();


            cLabNotification.ShowNotification(currentTab, upgradedId, (upgradLevel + 1), true);

            // When the research-start tutorial step is still open, it is completed here and the
            // screen switches to the main menu.
            if (cTutorialData.IsTutorialStepInComplete(TutorialSteps.tStepUpgradeStarted))
            {
                refs.tutorialArrow.SetActive(false);
                cTutorialData.MarkTutorialStepComplete(TutorialSteps.tStepUpgradeStarted);

                gSimulation.isMenuRedirected = false;

                // redirect to main menu for flashing chip
                cUI.SetUI(cUI.UI.mainMenu);
            }
        }
        else //if insufficient items show feedback
        {
            ShowNeedRecipeDialog();
        }
    }

    public static bool PlayerHasItems(mRecipe recipe, bool checkJungleRecipe = false)
    {
        // The flag chooses the JUNGLE prize type; otherwise type 0 is used.
        int prizeTableType = (checkJungleRecipe) ? (int)TableType.JUNGLE : 0;

        bool prize1_readyForResearch = cPrizeData.GetCountForPrizeWithColor(prizeTableType, recipe.prize1, 0) >= recipe.prize1Count;
        bool prize2_readyForResearch = cPrizeData.GetCountForPrizeWithColor(prizeTableType, recipe.prize2, 1) >= recipe.prize2Count;
        bool prize3_readyForResearch = cPrizeData.GetCountForPrizeWithColor(prizeTableType, recipe.prize3, 2) >= recipe.prize3Count;

        // Every ingredient must reach its count; an owned count equal to the requirement is
        // enough.
        return prize1_readyForResearch && prize2_readyForResearch && prize3_readyForResearch;
    }

    /// <summary>
    /// Activates the dialog's plain parts and its scaled-in parts, and records each in
    /// activeDialogElements for HideDialog. DisableMasks then stops the lab cameras from taking
    /// input while the dialog is open.
    /// </summary>
    public static void ShowNeedDollarsDialog()
    {
        foreach (GameObject o in refs.dlgNeedDollarsRegular)
        {
            Activate(o);
        }

        foreach (GameObject o in refs.dlgNeedDollarsTweenables)
        {
            ActivateWithTween(o);
        }

        DisableMasks();
    }

    /// <summary>
    /// Same sequence as the dollars dialog, using the recipe dialog's objects.
    /// </summary>
    public static void ShowNeedRecipeDialog()
    {
        foreach (GameObject o in refs.dlgNeedRecipeRegular)
        {
            Activate(o);
        }

        foreach (GameObject o in refs.dlgNeedRecipeTweenables)
        {
            ActivateWithTween(o);
        }

        DisableMasks();
    }

    private static void DisableMasks()
    {
        // A zero mask makes these cameras receive no UI events. HideDialog restores the masks.
        refs.camScroller.eventReceiverMask = 0;
        refs.camBackground.eventReceiverMask = 0;

    }

    /// <summary>
    /// The speed-up path pays the dollars price of the next level's entry.
    /// </summary>
    public static void DoSpeedUpUpgrade(int upgradeId)
    {
        DoUpgrade(true, upgradeId, currentTab);
    }

    /// <summary>
    /// The instant path pays the instantCost of the next level's entry.
    /// </summary>
    public static void DoInstantUpgrade(int upgradeId)
    {
        DoUpgrade(false, upgradeId, currentTab);
    }

    private static void DoUpgrade(bool isSpeedUp, int upgradeId, UpgradeType upgradeType)
    {
        // With automation on, currentTab is set to upgradeType, so the level change below targets
        // the same tab. Public callers already pass currentTab, so the two match on both paths.
        if (cStats.isAutomationOn)
        {
            switch (upgradeType)
            {
                case UpgradeType.Chip:
                    currentTab = UpgradeType.Chip;
                    break;
                case UpgradeType.Karma:
                    currentTab = UpgradeType.Karma;
                    break;
                default:
                    currentTab = UpgradeType.Special;
                    break;
            }
        }

        // Prices come from the entry for the next level, curLevel + 1.
        int curLevel = cUpgradesData.GetUpgradeLevel(upgradeType, upgradeId);
        int dollars = 0;

        if (isSpeedUp)
        {
            dollars = gEconomy.researchSpeedups[curLevel + 1].dollars;
            cAnalyticsInterface.BucksConsSpeedTry(currentTab.ToString() + upgradeId, dollars);
        }
        else
        {
            dollars = gEconomy.researchSpeedups[curLevel + 1].instantCost;
            cAnalyticsInterface.BucksConsTry(upgradeType.ToString() + upgradeId, dollars);
        }

        if (!cStats.isAutomationOn)
        {
            int cost = dollars;

            // A balance equal to the cost is enough. With too little, the dialog opens and the
            // method returns before any level or balance changes.
            if (cost > cMasterPrefs.Instance.Dollars)
            {
                ShowNeedDollarsDialog();
                return;
            }

            cMasterPrefs.Instance.Dollars -= cost;
        }

        // An instant or speed-up upgrade of Chip 1 also completes the research-start tutorial step
        // and hides the arrow.
        if (cTutorialData.IsTutorialStepInComplete(TutorialSteps.tStepUpgradeStarted) && upgradeId == 1 && upgradeType == UpgradeType.Chip)
        {
            cTutorialData.MarkTutorialStepComplete(TutorialSteps.tStepUpgradeStarted);
            SetTutorialArrowState();
        }

        // The new level is read back after the increment for the notification.
        cUpgradesData.IncrementUpgradeLevel(currentTab, upgradeId);
        int upgradeLevel = cUpgradesData.GetUpgradeLevel(currentTab, upgradeId);

        cLabNotification.ShowNotification(currentTab, upgradeId, upgradeLevel, false, true);

        cAnalyticsInterface.UpgradCompleted(currentTab, upgradeId);

        if (isSpeedUp)
            cAnalyticsInterface.BucksConsSpeedSuccess(currentTab.ToString() + upgradeId, dollars);
        else
            cAnalyticsInterface.BucksConsSuccess(upgradeType.ToString() + upgradeId, dollars);

		// With automation on, no UI is touched. Otherwise the tab is redrawn and a shine effect is
		// added to the upgraded cell's icon.
		if (!cStats.isAutomationOn)
		{
			LoadSlots(currentTab);

			pSlotReferences s = null;
			if (currentTab == UpgradeType.Chip)
				s = refs.coin_slot_set[upgradeId - 1].GetComponent<pSlotReferences>();
			else if (currentTab == UpgradeType.Karma)
				s = refs.karma_slot_set[upgradeId - 1].GetComponent<pSlotReferences>();
			else
			{
				// normal index is [upgradeId - 1] but 3rd upgrade isn't used in scene, so will adjust it
				if (upgradeId == 4)
					s = refs.special_slot_set[upgradeId - 2].GetComponent<pSlotReferences>();
				else
					s = refs.special_slot_set[upgradeId - 1].GetComponent<pSlotReferences>();
			}
				
			// The shine prefab is added as a child of the cell's icon.
			NGUITools.AddChild(s.imgIcon, refs.shinePrefab);
		}
    }

    // called from Unity animation if close to animation completing
    public static void DialogClosed()
    {
        // Closes every tracked dialog element.
        HideDialog();
    }

    /// <summary>
    /// Helper method used from other handlers
    /// </summary>
    private static void HideDialog()
    {
        // disable each tracked dialog element
        foreach (GameObject targetDialog in activeDialogElements)
        {
            // Deactivates only the objects that Activate and ActivateWithTween recorded.
            NGUITools.SetActive(targetDialog, false);
        }

        // adjusting the refs elements
        refs.camScroller.eventReceiverMask = refs.camScroller.GetComponent<Camera>().cullingMask;
        // Restores each camera's input mask to its culling mask, undoing the zero masks set by
        // DisableMasks.
        refs.camBackground.eventReceiverMask = refs.camBackground.GetComponent<Camera>().cullingMask;

        // Clearing the list means the next dialog tracks only its own objects.
        activeDialogElements.Clear();
    }

    /// <summary>
    /// Show a dialog element and keep track of it
    /// </summary>
    /// <param name="dlgItem"></param>
    private static void Activate(GameObject dlgItem)
    {
        // Every object shown here is recorded so that HideDialog can hide it again.
        NGUITools.SetActive(dlgItem, true);
        activeDialogElements.Add(dlgItem);

    }

    /// <summary>
    /// Show a dialog element with its scale tween and keep track of it
    /// </summary>
    /// <param name="dlgItem"></param>
    private static void ActivateWithTween(GameObject dlgItem)
    {
        NGUITools.SetActive(dlgItem, true);
        // The object must carry a TweenScale. Its duration is set to 0.2 s, and Reset restarts it
        // from the beginning on each show.
        TweenScale ts = dlgItem.GetComponent<TweenScale>();
        ts.enabled = true;
        ts.duration = 0.2f;
        ts.Reset();

        activeDialogElements.Add(dlgItem);
    }

    #region The "i" Info Button Dialog Customisation

    /// <summary>
    /// Sets the info text and background scale for one button: indexes 0 to 8 are chips, 9 to 13
    /// Karma powers, 14 to 17 specials and 18 to 23 jungle entries. An unknown index only logs a
    /// message; the dialog still opens with whatever text and scale it had before. The background
    /// and the text then fade in.
    /// </summary>
    public static void ShowInfoDialog(int buttonIndex)
    {
        UILabel info = refs.infoText.GetComponent<UILabel>();
        GameObject infoBG = refs.infoDlgBg;

        switch (buttonIndex)
        {
            //chip
            case 0:         
                info.text = "Gold Bar Chips grant you Gold Bars\nthat can be used to unlock Quest Tiles, \nspin the Party Slots & get Quest Prizes. \nUpgrading this chip increases the \ndrop rate and chance for getting \ntwice the Gold Bars.";
                // Each background scale is sized to fit its text block.
                infoBG.transform.localScale = new Vector3(506f, 237f, 1);
                break;
            case 1:
                info.text = "Banking an XP Chip gives\n\t\t\t\tyou bonus XP. Upgrading \n\t\t\t\t\tthis chip increases the amount\n\t\t\t\t\tof XP that you will get.";
				infoBG.transform.localScale = new Vector3(420f, 186f, 1);
                break;
            case 2:
                info.text = "Banking a Karma Chip gives \nyou bonus Power Up. Upgrading\n this chip increases the amount \nof Power Up that you will get.";
				infoBG.transform.localScale = new Vector3(420f, 186f, 1);
                break;
            case 3:
                info.text = "A Blitz Chip drops a shower \nof free coins onto the table.\n Upgrading this chip increases\n the number coins in the shower.";
				infoBG.transform.localScale = new Vector3(420f, 186f, 1);
                break;
            case 4:
                info.text = "A Comet Chip summons a comet \nthat lands on the table and helps\n you bank coins. Upgrading this\n chip increases the number of \ncomets that land.";
				infoBG.transform.localScale = new Vector3(438f, 199f, 1);

                break;
            case 5:
                info.text = "A Portal Chip creates a portal on \nthe sides of the table and coins that\n fall off the sides will be banked instead \nof lost while the portal is on. Upgrading\n this chip increases the amount of \ntime that the portal remains on.";
                infoBG.transform.localScale = new Vector3(509f, 237f, 1);

                break;
            case 6:
                info.text = "A Prize Chip instantly spawns prizes on \nthe table. Upgrading this chip increases\n the rarity of the prize that spawns and \nif you upgrade to level 5 and above, \nyou will get two prizes to spawn.";
                infoBG.transform.localScale = new Vector3(509f, 214f, 1);

                break;
			case 7:
                info.text = "A Buck Chip gives you Party Bucks \nused for instant upgrades and unlocking\nQuest Tiles. Upgrading this chip \nincreases the drop rate and \nchance for getting twice the Bucks.";
				infoBG.transform.localScale = new Vector3(528f, 204f, 1);
                break;
			case 8:
                info.text = "A Joker Chip spawns a mix of special \nchips. Upgrading this chip increases \nthe chance for getting more powerful \nchips in the mix, for example Prize \nChips instead of XP Chips.";
				infoBG.transform.localScale = new Vector3(493f, 203f, 1);
                break;

				//karma
			case 9:
                info.text = "The Coin Shield summons shields \nonto the table that prevent coins\nfrom falling off the sides. Upgrading\nthis power increases the time that the\nshield stays on the table.";
				infoBG.transform.localScale = new Vector3(488f, 204f, 1);
                break;
			case 10:
                info.text = "The Coin Quake shakes the\ntable and helps you bank coins.\n Upgrading this power increases\n the duration of the quake and \nbanks more coins.";
				infoBG.transform.localScale = new Vector3(425f, 193f, 1);
                break;
			case 11:
                info.text = "The Mega Dozer pushes the\ndozer out to a greater distance.\nUpgrading this power increases \nthe distance that the dozer is \npushed out.";
				infoBG.transform.localScale = new Vector3(425f, 193f, 1);
                break;
			case 12:
                info.text = "The Coin Cannon shoots cannon \nballs that help bank coins. Upgrading \nthis power increases the number of \ncannon balls that shoot out.";
				infoBG.transform.localScale = new Vector3(483f, 193f, 1);
                break;
			case 13:
                info.text = "The Tornado calls forth a \npowerful swirling wind that helps\nbank coins. Upgrading this power\nincreases the size of the tornado \nand banks more coins.";
				infoBG.transform.localScale = new Vector3(436f, 193f, 1);
                break;

				//specials
			case 14:
                info.text = "Offline Regen decides how many \ncoins are regenerated while you are \naway from the game. Upgrading this \nability increases the amount of \ncoins that you regenerate.";
				infoBG.transform.localScale = new Vector3(475f, 193f, 1);
                break;
			case 15:
                info.text = "Regen Max decides how many\ncoins you can regenerate at \nmost while you are away. \nUpgrading this ability increases \nthe total number of coins you \ncan regenerate while away.";
				infoBG.transform.localScale = new Vector3(438f, 227f, 1);
                break;
			case 16:
                info.text = "Prize Luck decides how often \nprizes appear on the table. \nUpgrading this ability increases \nthe chance for prizes to spawn \non the table.";
				infoBG.transform.localScale = new Vector3(426f, 205f, 1);
                break;
			case 17:
                info.text = "Chips Luck decides how often \n\t\t\trare chips appear on the table. \n\t\t\t\tUpgrading this ability increases \n\t\t\t\tthe chance for rare chips to spawn \n\t\t\t\t\ton the table.";
				infoBG.transform.localScale = new Vector3(461f, 207.5f, 1);
                break;

				//jungle
			case 18:
                info.text = "Banking an XP Chip gives\n\t\t\t\tyou bonus XP.Upgrading \n\t\t\t\t\tthis chip increases the amount\n\t\t\t\t\tof XP that you will get.";
				infoBG.transform.localScale = new Vector3(420f, 186f, 1);
                break;
            case 19:
                info.text = "The very essence of the Jungle bends\n to your will as you summon a barrier \nthat prevents items from falling off \nthe sides of the table and pushes \nthem back in, maximizing your rewards. \nUse the Jungle Fence to save those \nprecious items while simultaneously \npushing your earnings in safely.";
                infoBG.transform.localScale = new Vector3(538f, 276f, 1);
                break;
            case 20:
                info.text = "The Monkey Drum power bounces \nitems on the table, causing \nthem to move forward. Upgrading \nthis power makes items bounce \nfor longer.";
                infoBG.transform.localScale = new Vector3(465f, 202f, 1);
                break;
            case 21:
                info.text = "This karma magic helps push the \ndozer out to a greater distance. \nUpgrading this power increases the \ndistance that the dozer extends to.";
                infoBG.transform.localScale = new Vector3(491f, 198f, 1);
                break;
            case 22:
                info.text = "The Pigmy Ambush launches a \nswift and powerful attack that \nhelps bank items. Upgrading this \npower increases the effectiveness \nof the Pigmy assault.";
                infoBG.transform.localScale = new Vector3(458f, 194f, 1);
                break;
            case 23:
                info.text = "Spirit Call invokes mystical \nJungle spirits that whoosh items \nup and forward. Upgrading this \npower increases the number of \nspirits that you can summon.";
                infoBG.transform.localScale = new Vector3(434f, 184f, 1);
                break;
            default:
                DebugUtility.Debug.Log("Invalid Lab Slot (inc)");
                break;
        }

		NGUITools.SetActive (refs.infoDialog, true);

        var tweenScale = infoBG.GetComponent<TweenAlpha>();
		var tweenInfoText = refs.infoText.GetComponent<TweenAlpha>();
        // The background and the text both fade from 0 to 1 over 0.25 s.
        tweenScale.from = 0;
		tweenInfoText.from = 0;

        tweenScale.to = 1;
		tweenInfoText.to = 1;

        tweenScale.duration = 0.25f;
		tweenInfoText.duration = 0.25f;

        // Clears any finish callback on the background tween, so the fade-in triggers none.
        tweenScale.eventReceiver = null;
        tweenScale.callWhenFinished = string.Empty;

        // Reset before Play restarts each fade from its start on every open.
        tweenScale.Reset();
        tweenScale.Play(true);

		tweenInfoText.Reset();
		tweenInfoText.Play(true);
    }

    #endregion
}
