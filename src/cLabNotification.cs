/*
 * Shows one slide-in notification at a time, either for chip, karma and special upgrades or for
 * offer rewards, and queues any that arrive while one is on screen. Initialize must run first to
 * find the permanent UI object and the notification prefab's references. ShowNotification builds a
 * NotificationQ item and either starts the StartNotification coroutine or appends the item to the
 * queue. The coroutine fills in the panel, slides it in, waits, slides it out, then clears the
 * busy flag and starts the next queued item. showOfferNotification maps a reward type to an offer
 * code and refreshes the counter on the open screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using AssemblyCSharp;
using DebugUtility;

public static class cLabNotification
{
    public static GameObject uiLabNotification;
    /// <summary>
    /// True while a StartNotification coroutine is running, and ShowNotification reads it to choose
    /// between queueing an item and starting it at once.
    /// </summary>
    public static bool notificationBusy = false;
	/// <summary>
	/// The reference to the labnotification prefab and to look up commonly used elements like icons
	/// </summary>
    public static pLabNotifications refs;
	public static pUICommonReferences commonRefs;
    /// <summary>
    /// Keeps the regular slide tween while an offer notification points refs.tween at the offer
    /// tween, so it can be put back when the notification ends.
    /// </summary>
    private static TweenPosition tempTween;
    public static AppstateHelper permanentRefs;


    /// <summary>
    /// Offer codes stored in NotificationQ.offerType; gold bars and potions use the bare codes 4
    /// and 5 in showOfferNotification and StartNotification.
    /// </summary>
    public static int kOfferTypeCoins = 1;
    public static int kOfferTypeBucks = 2;
    public static int kOfferTypeTokens = 3;
    /// <summary>
    /// Seconds a started upgrade stays on screen while the upgrade-complete tutorial step is
    /// unfinished, where other notifications stay 3 seconds. SetTutorialUpgradeDuration changes it.
    /// </summary>
    private static int tutorialUpgradeDuration = 5;
    /// <summary>
    /// First in, first out: each time a notification finishes, the item at index 0 is started and
    /// removed.
    /// </summary>
    public static List<NotificationQ>  queue = new List<NotificationQ>();

	/// <summary>
	/// Indexed by upgradeId - 1, so chip id 3 shows "MAD\nMAGNET"; each array must line up with its
	/// icon array in refs.
	/// </summary>
	public static string[] coinNames = new string[]{"BONUS\nCHIP", "XP CHIP", "MAD\nMAGNET", "KARMA\nCHIP", "BLITZ CHIP", "COMET\nCHIP", "PORTAL\nCHIP", "PRIZE CHIP", "BUCK CHIP", "JOKER\nCHIP"};
public static string[] karmaNames = new string[]{ "COIN\nSHIELD", "COIN\nQUAKE", "MEGA\nDOZER", "COIN\nCANNON", "COIN\nTORNADO", "JUNGLE\nFENCE", "MONKEY\nDRUM", "JUNGLE\nDOZER", "PIGMY\nAMBUSH", "SPIRIT\nCALL" };
public static string[] specialNames = new string[]{"COIN\nREGEN", "REGEN MAX", "PRIZE LUCK", "CHIPS\nLUCK"};

    /// <summary>
    /// Must run before any notification is shown, since the other methods use permanentRefs,
    /// uiLabNotification and refs.
    /// </summary>
    public static void Initialize()
    {
        // GameObject.Find only finds an active object named permanentUI; without one this line
        // throws a null reference.
        permanentRefs = GameObject.Find("permanentUI").GetComponent<AppstateHelper>();
        uiLabNotification = permanentRefs.uiLabNotification;
		refs = uiLabNotification.GetComponent<pLabNotifications>();
    }


	//Show the generic no effect notification
    public static void ShowNotification(UpgradeType type, int upgradeId, int level, bool upgradeStarted, bool instant = false, bool isOfferNotification = false, int count = 1, int offertType = 1)
    {


        // Only the fields for one kind of notification are filled, and the rest keep their struct
        // defaults of zero or false.
        NotificationQ item;
        item = new NotificationQ();

        if (isOfferNotification){

			DebugUtility.Debug.Log ("show offer notification called.........." + isOfferNotification);

			item.isOfferNotification = true;
            item.offerType = offertType;
			item.offerCount = count;

        }
        else{
            item.upgradeId = upgradeId; // coins, karma, special
            item.level = level; // 1, 2, 3, 4, 5, 6
            item.upgradeStarted = upgradeStarted; // e.g "magnet x completed upgrade" vs "magnet x started upgrade"
            item.type = type; // Chip type
            item.instant = instant; // completed upgrade with a token
        }
        
        // While a notification is on screen the item waits in the queue; otherwise its coroutine
        // runs on permanentRefs.
        if(notificationBusy == true) {
            queue.Add(item);
        }
        else {
            permanentRefs.StartCoroutine(StartNotification(item));
        }
    }

	/// <summary>
	/// This function shows the notification for offers
	/// </summary>
	/// <param name="count">offer count</param>
	/// <param name="type">offer type(coins,bucks,tokens,gold bars,potions)</param>
	public static void showOfferNotification(int count,RewardType type)
	{
        // Each branch shows the offer with its code, then refreshes the count label of the open
        // screen if it is one of those listed; other screens are left as they are.
        if (type == RewardType.Coins) {
            DebugUtility.Debug.Log("Type coins");
			ShowNotification(UpgradeType.Chip, 0, 0, false, false, true,count,kOfferTypeCoins);
            
            // refresh coin text
            if(cUI.activeId == cUI.UI.mainMenu)
                cHud.SetCoinText(cMasterPrefs.Instance.Coins.ToString());
           
            else if(cUI.activeId == cUI.UI.shop)
                cShop.RefreshLabels();
            

        }
        else if (type == RewardType.Bucks) {
            DebugUtility.Debug.Log("Type bucks");
			ShowNotification(UpgradeType.Chip, 0, 0, false, false, true,count,kOfferTypeBucks);

            // refresh bucks  text
            if (cUI.activeId == cUI.UI.shop)
            {
                cShop.RefreshLabels();
            }
            else if (cUI.activeId == cUI.UI.coinLab)
            {
                cCoinLab.RefreshBucks();
            }
        }
        else if (type == RewardType.SpinTokens)
        {
			ShowNotification(UpgradeType.Chip, 0, 0, false, false, true,count,kOfferTypeTokens);
            DebugUtility.Debug.Log("Type tokens");

            // refresh tokens text
            if (cUI.activeId == cUI.UI.shop)
            {
                cShop.RefreshLabels();
            }
            else if (cUI.activeId == cUI.UI.grandWheel)
            {
                // used when wheel awards tokens
                cWheel.RefreshTokenDisplay();
            }
        }
        else if (type == RewardType.GoldBars)
        {
			// Code 4 selects the gold bar panel in StartNotification.
			ShowNotification(UpgradeType.Chip, 0, 0, false, false, true,count,4);
            DebugUtility.Debug.Log("Type tokens");

            // refresh gold bars text
            if (cUI.activeId == cUI.UI.shop)
            {
                cShop.RefreshLabels();
            }
            else if (cUI.activeId == cUI.UI.slotMachine)
            {
                cSlot.RefreshLabels();
            }
        }
        else if (type == RewardType.Potions)
        {
			// Code 5 selects the potion panel in StartNotification.
			ShowNotification(UpgradeType.Chip, 0, 0, false, false, true,count,5);
            DebugUtility.Debug.Log("Type tokens");

            if (cUI.activeId == cUI.UI.shop)
            {
                cShop.RefreshLabels();
            }
            else if (cUI.activeId == cUI.UI.mainMenu)
            {
                cHud.UpdatePotionCount();
            }
        }
    }
	
    private static IEnumerator StartNotification(NotificationQ item)
    {
        NGUITools.SetActive(uiLabNotification, true);
        // Set before the first wait, so calls made while this notification is showing are queued.
        notificationBusy = true;
        if(item.isOfferNotification){

			NGUITools.SetActive(refs.tweenOfferNotification.gameObject, true);
			NGUITools.SetActive(refs.offer_slide, true);
			NGUITools.SetActive(refs.tween.gameObject, false);
			// Pointing refs.tween at the offer tween lets the shared slide code below move the
			// offer panel; the swap is undone after the slide-out.
			tempTween = refs.tween;
			refs.tween = refs.tweenOfferNotification;
			// All offer panels are hidden first so only the one matching offerType shows; an
			// unknown code leaves them all hidden and only logs.
			NGUITools.SetActiveSelf(refs.coinsOffer, false);
			NGUITools.SetActiveSelf(refs.bucksOffer, false);
			NGUITools.SetActiveSelf(refs.tokensOffer, false);
			NGUITools.SetActiveSelf(refs.potionsOffer, false);
			NGUITools.SetActiveSelf(refs.goldBarsOffer, false);
			if(item.offerType == kOfferTypeCoins){
				refs.coinsCount.text = item.offerCount.ToString();
				NGUITools.SetActiveSelf(refs.coinsOffer, true);
			}
			else if(item.offerType == kOfferTypeBucks){
				refs.bucksCount.text = item.offerCount.ToString();
				NGUITools.SetActiveSelf(refs.bucksOffer, true);
			}
			else if(item.offerType == kOfferTypeTokens){
				refs.tokenCount.text = item.offerCount.ToString();
				NGUITools.SetActiveSelf(refs.tokensOffer, true);
			}
			else if(item.offerType == 4){
				refs.goldBarsCount.text = item.offerCount.ToString();
				NGUITools.SetActiveSelf(refs.goldBarsOffer, true);
			}
			else if(item.offerType == 5){
				refs.potionsCount.text = item.offerCount.ToString();
				NGUITools.SetActiveSelf(refs.potionsOffer, true);
			}
			else{
				DebugUtility.Debug.Log("Invalid offer type");
			}
        }
        else{

			// Saved here too, so the restore at the end puts back this same tween.
			tempTween = refs.tween;
			NGUITools.SetActive(refs.tweenOfferNotification.gameObject, false);
			NGUITools.SetActive(refs.tween.gameObject, true);

            if(item.upgradeStarted)
            {
                NGUITools.SetActive(refs.bgStarted, true);
                NGUITools.SetActive(refs.bgCompleted, false);
                // While the upgrade-complete tutorial step is still open, the started panel shows
                // the tutorial info group instead of the plain started image.
                if (cTutorialData.IsTutorialStepInComplete(TutorialSteps.tStepUpgradeComplete))
                {
                    refs.tutorialInfoGroup.SetActive(true);
                    refs.upgradeStartedImage.SetActive(false);
                }
                else
                {
                    refs.tutorialInfoGroup.SetActive(false);
                    refs.upgradeStartedImage.SetActive(true);
                }
				cAudio.PlaySound (cAudio.Sound.upgradeStarted);
            }
            else
            {
                NGUITools.SetActive(refs.bgStarted, false);
                NGUITools.SetActive(refs.bgCompleted, true);
				cAudio.PlaySound (cAudio.Sound.upgradeComplete);

                // Track first chip upgrade for the tutorial
                if (item.upgradeId == 1 && item.type == UpgradeType.Chip)
                {
                    cTutorialData.MarkTutorialStepComplete(TutorialSteps.tStepUpgradeComplete);
                }
                if (cTutorialData.ShouldShowTutorial(TutorialSteps.tStepKarmaPotion))
                {
                    cHud.ShowKarmTurorialArrow();
                }
            }

            refs.level.text = item.level.ToString();

            // Hide all icons
            for(var i=0; i < refs.iconCoins.Length; i++)
            {
                NGUITools.SetActive(refs.iconCoins[i], false);
            }

            for (var i = 0; i < refs.iconKarma.Length; i++)
            {

                NGUITools.SetActive(refs.iconKarma[i], false);
            }
            
            for (var i = 0; i < refs.iconSpeical.Length; i++)
            {

                NGUITools.SetActive(refs.iconSpeical[i], false);
            }
			
            if (item.type == UpgradeType.Chip)
            {
				// upgradeId counts from 1, so id 1 uses index 0; an id below 1 or above the array
				// length raises an index exception.
				refs.title.text = coinNames [item.upgradeId - 1];
				NGUITools.SetActive (refs.iconCoins [item.upgradeId - 1], true);
            }
            else if (item.type == UpgradeType.Karma)
            {
				refs.title.text = karmaNames [item.upgradeId - 1];
				NGUITools.SetActive (refs.iconKarma [item.upgradeId - 1], true);
            }
            else
            {
				refs.title.text = specialNames [item.upgradeId - 1];
				NGUITools.SetActive (refs.iconSpeical [item.upgradeId - 1], true);
            }
        }
        // Slides the panel in from y -570 to -403, and the lines after the wait slide it back out;
        // Reset restarts the tween with the new end points.
        refs.tween.from.y = -570f;
        refs.tween.to.y = -403f;
        refs.tween.enabled = true;
        refs.tween.Reset();
            
        // Same test as above: a started upgrade during the tutorial stays up for
        // tutorialUpgradeDuration seconds, 5 unless changed.
        if (item.upgradeStarted && cTutorialData.IsTutorialStepInComplete(TutorialSteps.tStepUpgradeComplete))
        {
            yield return new WaitForSeconds(tutorialUpgradeDuration);
        }
        else
        {
            yield return new WaitForSeconds(3f);
        }
        refs.tween.from.y = -403f;
        refs.tween.to.y = -570f;
        refs.tween.enabled = true;
        refs.tween.Reset();
			
		// The one-second wait lets the slide-out finish before the panel is deactivated.
		yield return new WaitForSeconds(1f);
		// Restores the regular tween that an offer notification swapped out.
		refs.tween = tempTween;
		NGUITools.SetActive(uiLabNotification,false);

        notificationBusy = false;

        // Process next item in queue
        if(queue.Count > 0) {

            // StartCoroutine runs the next item up to its first wait, which sets busy again,
            // before RemoveAt takes it off the queue; this run goes on refs, not permanentRefs.
            NotificationQ nextItem = queue[0];
            NGUITools.SetActive(uiLabNotification, true);
            refs.StartCoroutine(StartNotification(nextItem));
            queue.RemoveAt(0);
        }
        // Runs after every notification, whether or not another one follows.
        cHud.UpdateQuestBtnCounter();
    }

    /// <summary>
    /// Writes the remaining seconds shown in the tutorial panel; the countdown itself comes from
    /// the caller.
    /// </summary>
    public static void UpdateTutorialUpgradeTimer(int timeLeft)
    {
        refs.tutorialUpgradeTimer.text = timeLeft.ToString();
    }

    public static void SetTutorialUpgradeDuration(int duration)
    {
        tutorialUpgradeDuration = duration;
    }

    //Struct to hold details on notification items
    public struct NotificationQ
    {
        /// <summary>
        /// upgradeId and level describe upgrades, while offerCount and offerType are read only when
        /// isOfferNotification is true.
        /// </summary>
        public int upgradeId;
        public int level;
        public bool upgradeStarted;
        public UpgradeType type;
        public bool instant;
		public int offerCount;
		public int offerType;
		public bool isOfferNotification;
    }

    public enum OfferType
    {
        coins = 0,
        bucks = 1,
        tokens = 2,
    }
}
